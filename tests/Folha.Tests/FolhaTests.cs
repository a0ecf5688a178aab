/*
 * Runs the payroll jobs end to end through their own windows and classes, and checks the results
 * in the database, in generated files and in captured dialog text. Every test holds
 * BaseFirebird.Trava for its whole run, so tests sharing the one database never interleave. Each
 * test calls BaseComFolha.Abre first, before using ChavFolha or any table. The private helpers
 * either read back event sums and net pay for a bond in a payroll, or drive a form's handler while
 * BaseComFolha.Responde answers the dialogs it raises. Expected amounts come from two bonds, 1001
 * on 1.500,00 and 1002 on 3.000,00.
 */
using System;
using System.Data;
using System.Diagnostics;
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
    /// <summary>The payroll jobs (Folha menu): processing, licence, payslips, bank file, terminations, vacations, comparison, receipts.</summary>
    public class FolhaTests
    {
        private static DataTable tbl(string sql, params object[] vlrs)
        {
            return utils.getTblParam(sql, vlrs);
        }

        /// <summary>Value of one event (by its internal link) of a bond in a payroll, 0 when absent.</summary>
        private static double evento(int chavFolha, string matric, int evtVinc)
        {
            // Adds up every item of the bond's summary in that payroll whose event type carries
            // the given link in EVVIN_TIPEV. The link is used rather than the event code, so a
            // test can ask for "INSS" as link 8 whatever code the base gives that event. Two items
            // with the same link are summed together.
            DataTable t = tbl("select sum(IT.VALOR_EVENT) from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                "where RF.CODIG_FOLHA = @p0 and RF.CODIG_VINCU = @p1 and TP.EVVIN_TIPEV = @p2", chavFolha, matric, evtVinc);
            // A sum over no rows comes back as an empty value. StrToCurrDef turns that into the
            // default 0, which is how an absent event reads as 0.
            return comum.Funcoes.StrToCurrDef(t.Rows[0][0].ToString(), 0);
        }

        /// <summary>
        /// Net pay of one bond in one payroll. Items of type 'V' are added and every other type is
        /// subtracted. For 1002 that is 3.000,00 - 330,00 - 66,17 = 2.603,83.
        /// </summary>
        private static double liquido(int chavFolha, string matric)
        {
            // The join has no filter on the event link, so every item of the summary counts.
            DataTable t = tbl("select sum(case when TP.TIPO_TIPEV = 'V' then IT.VALOR_EVENT else -IT.VALOR_EVENT end) from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where RF.CODIG_FOLHA = @p0 and RF.CODIG_VINCU = @p1", chavFolha, matric);
            // An empty summary yields a null sum, which becomes 0 here as in evento.
            return comum.Funcoes.StrToCurrDef(t.Rows[0][0].ToString(), 0);
        }

        /// <summary>
        /// Calls the named handler with a null sender and empty args. Responde answers the
        /// questions the handler raises with yes, or with no when sim is false. Each form that
        /// opens along the way is passed to preenche so the test can fill it in.
        /// </summary>
        private static void clica(Form frm, string handler, bool sim = true, Action<Form> preenche = null)
        {
            // Responde returns the texts it captured, but clica drops them. Tests that check
            // messages call Responde themselves.
            BaseComFolha.Responde(() => Dialogos.Chama(frm, handler, null, EventArgs.Empty), sim, preenche);
        }

        /// <summary>
        /// Looks the control up by name through every nested container and takes the first match. A
        /// missing name throws on [0]. A control that is neither a RadioButton nor a CheckBox fails
        /// the cast.
        /// </summary>
        private static void marca(Form frm, string nome)
        {
            Control c = frm.Controls.Find(nome, true)[0];
            if (c is RadioButton) ((RadioButton)c).Checked = true;
            else ((CheckBox)c).Checked = true;
        }

        /// <summary>
        /// Deletes the items of the base payroll, reprocesses it, and checks salary, INSS, IRRF and
        /// net pay of both bonds against the brackets.
        /// </summary>
        [Fact]
        public void Processamento_CalculaSalarioINSSeIRRFPelasFaixas()
        {
            // Held for the whole test, because processing writes rows that the other tests also
            // read.
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                int fol = BaseComFolha.ChavFolha;
                // processed again with "Listar Todos os Vínculos" and Carregar a Listagem
                utils.execParam("delete from ITENS_RESUMO where VALOR_EVENT > @p0", -1);
                // Only the vinculum filter window is acted on: its load button fills the list that
                // processing then runs over. Other forms opened by Processa are left to Responde.
                BaseComFolha.Processa(fol, f => { if (f is frmFiltVinc) Dialogos.Chama(f, "BtnCarrListClick", null, EventArgs.Empty); }, false);
                // 1.500,00: INSS 9% (band up to 2.195,12), IRRF base 1.365,00 exempt
                Assert.Equal(1500, evento(fol, "1001", 1));
                // Link 8 is INSS: 9% of 1.500,00 = 135,00.
                Assert.Equal(135, evento(fol, "1001", 8));
                // Link 10 is IRRF, which must be absent (0) because the base of 1.365,00 falls in
                // the exempt band.
                Assert.Equal(0, evento(fol, "1001", 10));
                // Net pay is 1.500,00 - 135,00, with no IRRF.
                Assert.Equal(1365, liquido(fol, "1001"));
                // 3.000,00: INSS 11% = 330,00; IRRF (3.000 - 330) x 7,5% - 134,08 = 66,17
                Assert.Equal(3000, evento(fol, "1002", 1));
                // 11% of 3.000,00, as the preceding comment derives.
                Assert.Equal(330, evento(fol, "1002", 8));
                // Compared to two decimals, because the bracket calculation yields a double.
                Assert.Equal(66.17, evento(fol, "1002", 10), 2);
                // 3.000,00 - 330,00 - 66,17.
                Assert.Equal(2603.83, liquido(fol, "1002"), 2);
            }
        }

        /// <summary>
        /// Checks that the summaries of one bond are picked by competence. Competence is given both
        /// as "MMyyyy" and as "MM/yyyy".
        /// </summary>
        [Fact]
        public void ResumosDoMes_SoOsDasFolhasDaquelaCompetencia()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // the processed payroll is of 04/2014: none in 03/2014, one in 04/2014
                Assert.Empty(new ResumoFolha().getResumo("032014", "1001", false));
                ResumoFolha[] abril = new ResumoFolha().getResumo("04/2014", "1001", false);
                // Single() also requires that April has exactly one summary for the bond.
                Assert.Equal(BaseComFolha.ChavFolha.ToString(), abril.Single().ChavFol.Value.ToString());
            }
        }

        /// <summary>
        /// Posts a variable event by reference through the payroll's change window, then
        /// reprocesses the payroll. The processed result must keep the event and raise the INSS
        /// base.
        /// </summary>
        [Fact]
        public void EventoVariavel_LancadoNaAlteracaoDaFolhaCalculaPelaReferenciaEFicaNoProcessamento()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // Sets 200 hours a month, so the hourly rate used for the reference is 1.500,00 /
                // 200 = 7,50.
                utils.execParam("update SERVI_VINCU set QTHOR_MES = 200 where CODIG_VINCU = @p0", "1001");
                // Starts empty. The callback uses it as a flag so it fills the item window only
                // once, even if the window is handed over again.
                string valor = "";
                using (frmFolha frm = BaseComFolha.AbreFolha(BaseComFolha.ChavFolha))
                {
                    // Moves the change window to bond 1001 so the new event is posted to that
                    // summary.
                    Dialogos.Chama(frm, "posFunc", "1001");
                    // Novo evento: event 12 (overtime 50%), Ref 10, the value computed on leaving Ref, Salvar, Fechar
                    clica(frm, "BtnNovEventClick", true, f =>
                    {
                        // Forms other than the item window, and any later call after the first
                        // save, are ignored.
                        if (!(f is frmItemFolha) || valor != "") return;
                        texto(f, "edtCodEvto", "12");
                        texto(f, "edtRef", "10");
                        ((frmItemFolha)f).edtValor.Focus();
                        // Read before saving, so it is the value the window computed, not a stored
                        // one.
                        valor = ((frmItemFolha)f).edtValor.Text;
                        salvar(f);
                        // Closing the item window lets the clica call return.
                        f.Close();
                    });
                }
                // 7,50 x 1,5 x 10 = 112,50, formatted with a decimal comma.
                Assert.Equal("112,50", valor);
                // Reprocessed so that INSS is recalculated on the new total.
                BaseComFolha.Processa(BaseComFolha.ChavFolha, null, false);
                // (1.500,00 / 200) x 1,5 x 10 = 112,50; INSS 9% of 1.612,50
                Assert.Equal(112.5, evento(BaseComFolha.ChavFolha, "1001", 12));
                // 9% of 1.612,50 is 145,125; the assertion expects 145,12.
                Assert.Equal(145.12, evento(BaseComFolha.ChavFolha, "1001", 8));
            }
        }

        /// <summary>
        /// Posts one event to every bond through the mass-posting window. Both INSS amounts must
        /// then follow the new totals.
        /// </summary>
        [Fact]
        public void LancarEmMassa_EventoDigitadoVaiATodosOsVinculosEAosTotais()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // Stays null until the mass window has been filled once, so the callback acts a
                // single time.
                string desc = null;
                using (frmFolha frm = BaseComFolha.AbreFolha(BaseComFolha.ChavFolha))
                    // Alteração da Folha > Lançar em massa: event 35 typed, the focus leaves it for Valor (100,00), Ok
                    clica(frm, "btnLancEvtEmMassa_Click", true, f =>
                    {
                        // Skips any other form that opens, and any repeat call for this one.
                        if (!(f is frmLancEvtEmMassa) || desc != null) return;
                        // Typed with digita rather than texto, so the description lookup tied to
                        // the field runs when focus leaves it.
                        digita(f, "edtEvento", "35");
                        texto(f, "edtValor", "100,00");
                        // Read after the value field was filled, by which point the description of
                        // event 35 has been looked up.
                        desc = f.Controls.Find("edtDescEvento", true)[0].Text;
                        // The Ok click is queued with BeginInvoke, so it runs after this callback
                        // returns and the window is processing messages, not inside the callback.
                        f.BeginInvoke((Action)(() => Dialogos.Chama(f, "btnOk_Click", null, EventArgs.Empty)));
                    });
                Assert.Equal("VENCIMENTO RETROATIVO", desc);
                // both bonds get it, and their INSS follows: 9% of 1.600,00, 11% of 3.100,00
                Assert.Equal(100, evento(BaseComFolha.ChavFolha, "1001", 35));
                // 9% of 1.500,00 + 100,00 = 144,00.
                Assert.Equal(144, evento(BaseComFolha.ChavFolha, "1001", 8));
                // 11% of 3.000,00 + 100,00 = 341,00.
                Assert.Equal(341, evento(BaseComFolha.ChavFolha, "1002", 8));
            }
        }

        /// <summary>
        /// With the INSS table emptied, processing a new payroll must warn once, list every failing
        /// bond, and post no INSS.
        /// </summary>
        [Fact]
        public void Processamento_SemFaixasDeINSSAvisaEListaCadaMatriculaComErro()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // > -1 matches every band, so the table is left empty.
                utils.execParam("delete from INSS where LIMIT_INSS > @p0", -1);
                // A new March payroll of type "1" gives processing a payroll that was not
                // processed before.
                int fol = BaseComFolha.NovaFolha(new DateTime(2014, 3, 31), "1");
                string lista = "";
                // Processa returns the messages it captured, which the asserts below search.
                string msgs = BaseComFolha.Processa(fol, f =>
                {
                    // The error list window is recognised by its Name. Its first grid holds one
                    // row per bond that failed.
                    if (f.Name == "frmExbRelFunc")
                        foreach (DataGridViewRow r in ((frmDialogo)f).panel1.Controls.OfType<DataGridView>().First().Rows)
                            lista += r.Cells["MATRICULA"].Value + ";";
                });
                // The empty-table warning and the error summary are separate messages.
                Assert.Contains("A tabela de INSS está vazia!!!", msgs);
                Assert.Contains("Houve matrícula(s) com erro no processamento", msgs);
                Assert.Contains("1001;", lista);
                Assert.Contains("1002;", lista);
                // 1002 is in the bracket band that uses the table, and no INSS row may be written
                // for it.
                Assert.Equal(0, evento(fol, "1002", 8));
            }
        }

        /// <summary>
        /// The licence allows payrolls only up to the competence in frmPrincipal.UltCpt. A later
        /// competence is refused, and an earlier one is saved.
        /// </summary>
        [Fact]
        public void NovaFolha_SoDeCompetenciaLiberadaPelaLicenca()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // Checks the licence limit first, so the test's two competences are one month
                // after it and one month before it.
                Assert.Equal("04/2014", frmPrincipal.UltCpt);
                // 05/2014 is tried before 03/2014. Each attempt gets its own Dialogos, so the
                // refusal message is checked only for the refused month.
                foreach (string cpt in new[] { "05/2014", "03/2014" })
                    using (var dlg = new Dialogos())
                    using (frmCadFolha frm = new frmCadFolha())
                    {
                        frm.Objeto = new Folha();
                        frm.TpAbert = Tipos.ShowFormCad.tpInserir;
                        frm.Show();
                        // Lets the form finish loading before its fields are written.
                        Application.DoEvents();
                        frm.Controls.Find("edtCompet", true)[0].Text = cpt;
                        frm.Controls.Find("edtData", true)[0].Text = "31/" + cpt;
                        frm.Controls.Find("edtTitulo", true)[0].Text = "FOLHA NORMAL MES: " + cpt;
                        ((RadioButton)frm.Controls.Find("rbTipo_1", true)[0]).Checked = true;
                        ((RadioButton)frm.Controls.Find("rbSub_1", true)[0]).Checked = true;
                        // Called directly on the form rather than through clica. The Dialogos in
                        // the using block captures the messages instead.
                        frm.BtnSalvarClick(null, System.EventArgs.Empty);
                        if (cpt == "05/2014")
                            Assert.Contains("liberado apenas até a competência: 04/2014", dlg.Mensagens);
                    }
                // Competences are stored as "MMyyyy", so this query confirms nothing was written
                // for May.
                Assert.Equal(0, tbl("select * from FOLHA where MES_FOLHA = '052014'").Rows.Count);
                // its GFIP competence, by which MANAD and SEFIP pick payrolls, is the payroll's own
                Assert.Equal(1, tbl("select * from FOLHA where MES_FOLHA = '032014' and COMPE_GFIP = '032014'").Rows.Count);
            }
        }

        /// <summary>
        /// Issues payslips in direct mode as the menu does: first for one employee, then for all of
        /// them. The PDFs must carry the events and net pay.
        /// </summary>
        [Fact]
        public void ContraChequeDireto_GeraOPDFComOsEventosEOLiquido()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // the user logged in: the processing window closed on 04/2014 keeps it as the last payroll used
                infoBD.ObjConexao.UsuarLog = 1;
                using (frmFolha frm = BaseComFolha.AbreFolha(BaseComFolha.ChavFolha))
                    BaseComFolha.Responde(frm.Close);
                // The slip is written to the application's start folder under this fixed name.
                string pdf = Path.Combine(Application.StartupPath, "CtChq.pdf");
                // Deleted first, so what is read later is the file this test wrote.
                File.Delete(pdf);
                // Contracheque direto as the menu opens it, on the last payroll used: the employee of the list, then all
                using (frmFolha frm = new frmFolha(true))
                {
                    BaseComFolha.Responde(() => { frm.Show(); Application.DoEvents(); });
                    marca(frm, "rbCtChqBra_Indiv");
                    // sim is false, so the question the print raises is answered with no and the
                    // slip is not previewed.
                    clica(frm, "BtnImpCtaChqClick", false);
                    Assert.Contains("ANA MARIA SOUZA", pdfTexto(pdf));
                    // Removed between runs, so the "all" run must write the file anew for the
                    // asserts below.
                    File.Delete(pdf);
                    marca(frm, "rbCtChqBra_Todos");
                    clica(frm, "BtnImpCtaChqClick", false);
                }
                // The "all" slip holds both bonds, with their INSS and net pay as computed by the
                // processing test.
                string texto = pdfTexto(pdf);
                Assert.Contains("ANA MARIA SOUZA", texto);
                Assert.Contains("135,00", texto);
                Assert.Contains("1.365,00", texto);
                Assert.Contains("JOSE CARLOS LIMA", texto);
                Assert.Contains("66,17", texto);
                Assert.Contains("2.603,83", texto);
            }
        }

        /// <summary>
        /// Generates the bank batch file for bank 1 from a closed payroll. Each line must carry the
        /// employee and the net pay, and one batch row must be recorded.
        /// </summary>
        [Fact]
        public void RemessaBancaria_FolhaFechadaGeraOArquivoComOsLiquidos()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // The file is named after the bank (001) and the batch number (1) and is written
                // to the working directory.
                string rem = Path.GetFullPath("001_1.rem");
                File.Delete(rem);
                using (frmFolha frm = BaseComFolha.AbreFolha(BaseComFolha.ChavFolha))
                {
                    clica(frm, "BtnCarrListagClick");
                    // While the payroll is still open the listing stays empty. This is why the
                    // payroll is closed with BtnBloqFolClick before the second load.
                    Assert.Equal(0, ((ListView)frm.Controls.Find("listaFuncBco", true)[0]).Items.Count);
                    clica(frm, "BtnBloqFolClick");
                    clica(frm, "BtnCarrListagClick");
                    frm.Controls.Find("edtBanco", true)[0].Text = "1";
                    // Leaving the bank field is what loads the bank's settings, so the handler is
                    // called as focus would call it.
                    clica(frm, "EdtBancoLeave");
                    clica(frm, "BtnGerarArqClick", false);
                }
                string[] linhas = File.ReadAllLines(rem);
                // Net pay appears in cents, padded with zeros to 12 digits: 1.365,00 becomes
                // 000000136500.
                Assert.Contains(linhas, l => l.Contains("ANA MARIA SOUZA") && l.Contains("000000136500"));
                Assert.Contains(linhas, l => l.Contains("JOSE CARLOS LIMA") && l.Contains("000000260383"));
                // Batch 1 of bank 1 is recorded once.
                Assert.Equal(1, tbl("select * from REMESSA where BANCO_REMES = 1 and REMES_REMES = 1").Rows.Count);
                File.Delete(rem);
            }
        }

        /// <summary>
        /// Cancels the batch at the first employee. No file may be left, and the first employee's
        /// summary must stay unpaid and in no batch.
        /// </summary>
        [Fact]
        public void RemessaBancaria_CanceladaNoMeio_NenhumServidorFicaPagoNaRemessa()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                string rem = Path.GetFullPath("001_1.rem");
                File.Delete(rem);
                string matric;
                using (frmFolha frm = BaseComFolha.AbreFolha(BaseComFolha.ChavFolha))
                {
                    // Closed first, because an open payroll lists nobody for the bank.
                    clica(frm, "BtnBloqFolClick");
                    clica(frm, "BtnCarrListagClick");
                    frm.Controls.Find("edtBanco", true)[0].Text = "1";
                    clica(frm, "EdtBancoLeave");
                    // Cancelar on the wait window as soon as the first employee is put in the batch
                    ListView lista = (ListView)frm.Controls.Find("listaFuncBco", true)[0];
                    // Items are unchecked as each employee is put in the batch. So the first
                    // unchecked item, while the wait window is open, is the moment to press its
                    // cancel button.
                    lista.ItemChecked += (s, e) =>
                    {
                        // Searches the open forms because the wait window is opened by the
                        // generation itself and is not reachable otherwise.
                        foreach (Form f in Application.OpenForms)
                            if (f is frmAguarde && !lista.Items[0].Checked) Dialogos.Chama(f, "btnCancelar_Click", null, EventArgs.Empty);
                    };
                    // Called through Responde directly so the captured messages can be checked. No
                    // is the answer to its questions.
                    string msgs = BaseComFolha.Responde(() => Dialogos.Chama(frm, "BtnGerarArqClick", null, EventArgs.Empty), false);
                    Assert.Contains("Processo cancelado pelo usuário", msgs);
                    Assert.False(lista.Items[0].Checked);
                    // The second employee was never reached, so it stays checked.
                    Assert.True(lista.Items[1].Checked);
                    // Kept so the summary of the employee that was handled can be read after the
                    // window is gone.
                    matric = lista.Items[0].Text;
                }
                // A cancelled batch leaves no file behind.
                Assert.False(File.Exists(rem));
                // the first employee's summary as it was: not paid, in no batch
                Assert.Equal("1||", Uteis.valor("select PENDE_SERVI || '|' || coalesce(CONVE_BANCO, '') || coalesce(REMES_SERVI, '') || '|' || coalesce(DATA_PGTO, '') " +
                    "from RESUMO_FOLHA where CODIG_FOLHA = " + BaseComFolha.ChavFolha + " and CODIG_VINCU = '" + matric + "'"));
            }
        }

        /// <summary>
        /// Prints the INSS guide graphically with a 1% correction for late payment, then lists it
        /// and records its payment. The stored guide, the PDF and the printed guide must all agree
        /// on 1.410,00.
        /// </summary>
        [Fact]
        public void GuiaGPS_SomaSeguradosEPatronalEGravaAGuia()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                using (frmFolha frm = BaseComFolha.AbreFolha(BaseComFolha.ChavFolha))
                {
                    marca(frm, "cbGuiaInss");
                    marca(frm, "rbImp_Graf");
                    // a due date already past asks for the correction
                    clica(frm, "BtnImpRelClick", true, f => { if (f is frmAjustVctoGPS) ((frmAjustVctoGPS)f).edtPercCorr.Text = "1"; });
                }
                DataTable gps = tbl("select VALOR_LIQUI from GPS where CHAVE_FOLHA = @p0", BaseComFolha.ChavFolha);
                // One guide row per payroll.
                Assert.Equal(1, gps.Rows.Count);
                // segurados 135,00 + 330,00 and patronal 21% of 4.500,00; 1% correction
                Assert.Equal(1410, comum.Funcoes.StrToCurr(gps.Rows[0][0].ToString()));
                string texto = pdfTexto(Path.Combine(Application.StartupPath, "GpsPDF.pdf"));
                Assert.Contains("04/2014", texto);
                Assert.Contains("1.410,00", texto);
                // 1.410,00 plus 1% (14,10) = 1.424,10.
                Assert.Contains("1.424,10", texto);

                // Listar GPS: the guide of the payroll paid through the list
                using (frmExbGPSFol frm = new frmExbGPSFol(BaseComFolha.ChavFolha))
                {
                    BaseComFolha.Responde(() => { frm.Show(); Application.DoEvents(); });
                    // Ok on the list opens the payment window. The date typed there becomes the
                    // guide's payment date.
                    clica(frm, "btnOk_Click", true, f => { if (f is frmBaixaGPS) ((frmBaixaGPS)f).edtData1.Text = "20/05/2014"; });
                    // Imprimir selecionada: the guide handed to FolAux.dll goes to the printer port (portaImp, LPT1)
                    folAux();
                    // "LPT1" is read as a plain file in the working directory. It is removed
                    // before printing so only this guide is read.
                    File.Delete("LPT1");
                    clica(frm, "BtnImpGuia_Click");
                    texto = File.ReadAllText("LPT1");
                    File.Delete("LPT1");
                    Assert.Contains("LblCompGPS=04/2014", texto);
                    // The printed guide carries the value without decimals, 1410, inside the
                    // VALOR_TOTAL tag.
                    Assert.Contains("<VALOR_TOTAL>1410</VALOR_TOTAL>", texto);
                }
                gps = tbl("select VALOR_PAGO, DATA_PAGTO from GPS where CHAVE_FOLHA = @p0", BaseComFolha.ChavFolha);
                // The payment recorded through the list is the guide's full value.
                Assert.Equal(1410, comum.Funcoes.StrToCurr(gps.Rows[0]["VALOR_PAGO"].ToString()));
                Assert.Equal(new DateTime(2014, 5, 20), comum.Funcoes.StrToDate(gps.Rows[0]["DATA_PAGTO"].ToString()));
            }
        }

        /// <summary>
        /// A guide with no payment must still be listed, with its value and an empty paid amount.
        /// </summary>
        [Fact]
        public void ListarGPS_MostraAGuiaAindaNaoPaga()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // an unpaid guide: no paid amount in the table
                utils.execParam("insert into GPS (CHAVE_FOLHA, TIPO_GPS, VINCU_GPS, CHAVE_CODIG, VALOR_LIQUI) values (@p0, '2', -1, 99, 250)", BaseComFolha.ChavFolha);
                try
                {
                    using (frmExbGPSFol frm = new frmExbGPSFol(BaseComFolha.ChavFolha))
                    {
                        BaseComFolha.Responde(() => { frm.Show(); Application.DoEvents(); });
                        // The grid's DataSource is read as a DataTable, so the row is checked as
                        // loaded, not as displayed.
                        DataTable lista = (DataTable)((DataGridView)frm.Controls.Find("lista", true)[0]).DataSource;
                        DataRow linha = lista.Select("CHAVE_CODIG = '99'").Single();
                        // The value column comes back as a double.
                        Assert.Equal(250, (double)linha["VALOR"]);
                        Assert.Equal(DBNull.Value, linha["VALOR_PAGO"]);
                    }
                }
                finally
                {
                    // In finally, so the extra guide is removed even when an assertion fails.
                    utils.execParam("delete from GPS where CHAVE_FOLHA = @p0 and CHAVE_CODIG = 99", BaseComFolha.ChavFolha);
                }
            }
        }

        /// <summary>
        /// Prints the pre-printed text payslips for all employees. It checks the level/step line,
        /// the net pay and the signature list of the budget unit.
        /// </summary>
        [Fact]
        public void ContraChequeTexto_ModeloPreImpressoERelacaoParaAssinatura()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // the level/step on the slip (MOD_PROG_CTCHQ 1) of 1001, who works in a function other than her position: the position's step table
                utils.setCfgExtra("MOD_PROG_CTCHQ", -1, "1");
                utils.execParam("insert into PROGRESSAO (CHAVE_PROGR, NIVEL_PROGR, SIGLA_PROGR) values (1, 'DO CARGO', 'PC')");
                utils.execParam("insert into PROGRESSAO (CHAVE_PROGR, NIVEL_PROGR, SIGLA_PROGR) values (2, 'DA FUNCAO', 'PF')");
                // The position (cargo 1) uses table 1, 'PC'. The function created next uses table
                // 2, 'PF'.
                utils.execParam("update CARGO set TABEL_PROGR = 1 where CODIG_CARGO = 1");
                utils.execParam("insert into CARGO (CODIG_CARGO, DESCR_CARGO, TABEL_PROGR, ATIVO_CARGO) values (2, 'CHEFE DE SETOR', 2, '1')");
                utils.execParam("update SERVI_VINCU set FUNCA_SERVI = 2 where CODIG_VINCU = '1001'");
                // Both the bond and its summary in the payroll are given function 2, so the slip
                // sees the function as well as the position.
                utils.execParam("update RESUMO_FOLHA set FUNCA_SERVI = 2 where CODIG_VINCU = '1001'");
                string relat = "";
                using (frmFolha frm = BaseComFolha.AbreFolha(BaseComFolha.ChavFolha))
                {
                    marca(frm, "rbCtChqPre_Todos");
                    // Every text preview is appended, so the slips and the signature list end up
                    // in one string.
                    clica(frm, "BtnImpCtaChqClick", true, f => { if (f is frmVisReport) relat += f.Controls.Find("edtTexto", true)[0].Text; });
                }
                Assert.Contains("ANA MARIA SOUZA", relat);
                // The slip takes the step from the position's table even though the bond has
                // another function.
                Assert.Contains("Niv/Prog: PC/A", relat);
                Assert.DoesNotContain("Niv/Prog: PF", relat);
                Assert.Contains("1.365,00", relat);
                Assert.Contains("2.603,83", relat);
                // the signature list of the budget unit
                Assert.Contains("SECRETARIA DE ADMINISTRACAO", relat);
                Assert.Contains("__________________________ ___/___/____", relat);
            }
        }

        /// <summary>
        /// Sends payslips by e-mail through a local SMTP server. Only the employee with an address
        /// gets mail, the body carries the events, and the employee's send flag is updated.
        /// </summary>
        [Fact]
        public void ContraChequePorEmail_EnviadoAoServidorComEmailPeloServidorSMTP()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // Each setting is written as an extra configuration value under -1.
                foreach (string[] cfg in new[] { new[] { "EMAIL_SMTP", "localhost" }, new[] { "EMAIL_PORTA", "2525" }, new[] { "EMAIL_USUARIO", "folha@exemplo.gov.br" }, new[] { "EMAIL_SSL", "2" } })
                    utils.setCfgExtra(cfg[0], -1, cfg[1]);
                // Only employee 1, bond 1001, gets an address.
                utils.execParam("update SERVIDOR set EMAIL_SERVI = @p0 where CODIG_SERVI = @p1", "ana.souza@exemplo.gov.br", 1);
                string dir = "/var/lib/folhaweb/emails";
                // The files already in the mail folder are recorded, so only the mails this test
                // sends are checked.
                string[] antes = Directory.GetFiles(dir);
                string msgs;
                // tab Contracheque, all employees, Enviar por e-mail: the employee list of the other tab not loaded
                using (frmFolha frm = BaseComFolha.AbreFolha(BaseComFolha.ChavFolha))
                {
                    marca(frm, "rbCtChqBra_Todos");
                    // From the payslip tab with "all" marked, the button opens the send window for
                    // the payroll's competence. Its title is among the captured texts.
                    msgs = BaseComFolha.Responde(() => Dialogos.Chama(frm, "btnEnvEmail_Click", null, EventArgs.Empty));
                }
                Assert.Contains("Envio do contra-cheque por e-mail - 04/2014", msgs);
                // the window it opens, with those who have an e-mail ticked
                using (frmEnvCtChqEmail frm = new frmEnvCtChqEmail(false, "04/2014"))
                {
                    BaseComFolha.Responde(() => { frm.Show(); Application.DoEvents(); });
                    msgs = BaseComFolha.Responde(() => Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty));
                }
                Assert.Contains("E-mails enviados: 1", msgs);
                // one mail, to the employee with an e-mail
                string[] novos = Directory.GetFiles(dir).Except(antes).Where(a => File.ReadAllText(a).Contains("@exemplo.gov.br")).ToArray();
                Assert.Single(novos);
                string eml = File.ReadAllText(novos[0]);
                Assert.Contains("To: ana.souza@exemplo.gov.br", eml);
                Assert.Contains("Contra-cheque 04/2014", eml);
                // The body begins after the first blank line of the message. It is base64, decoded
                // here as UTF-8 HTML.
                string corpo = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(eml.Substring(eml.IndexOf("\r\n\r\n")).Trim()));
                // The INSS row is event 8 at a 9,00 rate, with an empty earnings column and 135,00
                // in deductions.
                Assert.Contains("<td>8</td><td>INSS</td><td align=\"right\">9,00</td><td align=\"right\"></td><td align=\"right\">135,00</td>", corpo);
                Assert.Contains("<b>1.365,00</b>", corpo);
                // Employee 1 ends up marked "2".
                Assert.Equal("2", tbl("select ENVIO_EMAIL from SERVIDOR where CODIG_SERVI = 1").Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Exports the payroll as a spreadsheet file, an HTML table with one row per event, named
        /// after the payroll's title.
        /// </summary>
        [Fact]
        public void FolhaEmPlanilha_ArquivoComOsEventosDosServidores()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                using (frmFolha frm = BaseComFolha.AbreFolha(BaseComFolha.ChavFolha))
                {
                    marca(frm, "cbFolPgto");
                    // Choosing file output makes the report write the .xls instead of previewing
                    // it.
                    marca(frm, "rbFolArq_Sim");
                    clica(frm, "BtnImpRelClick");
                }
                // a sheet (HTML table) named after the title, one row per event
                string xls = "FOLHA_NORMAL_MES:_04_2014__TODOS.xls";
                string texto = File.ReadAllText(xls);
                // Each row carries code, description, type (D), rate and value.
                Assert.Contains("<td>8</td><td>INSS</td><td>D</td><td>9,00%</td><td>135,00</td>", texto);
                Assert.Contains("<td>10</td><td>IRRF</td><td>D</td><td>7,5%</td><td>66,17</td>", texto);
                File.Delete(xls);
            }
        }

        /// <summary>
        /// Lists overtime by overtime kind. An event of the institution's own code is reported
        /// through its link (13) and not through its code.
        /// </summary>
        [Fact]
        public void RelatorioDeHorasExtras_ListaOsEventosPeloTipoDeHoraExtra()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // an overtime event of the institution's own code (70) of kind 100% (13), posted in Ana's payroll
                utils.execParam("insert into TIPO_EVENTO (CODIG_TIPEV, DESCR_TIPEV, TIPO_TIPEV, EVVIN_TIPEV, ATIVO_TIPEV) values (70, 'HORA EXTRA NOTURNA', 'V', 13, '1')");
                ItemFolha it = new ItemFolha();
                // The item is put on bond 1001's summary in the base payroll, whose key is read
                // first.
                it.ChavResumo.Value = tbl("select CODIG_RESUM from RESUMO_FOLHA where CODIG_VINCU = @p0 and CODIG_FOLHA = @p1", "1001", BaseComFolha.ChavFolha).Rows[0][0];
                it.CodEvent.Value = 70; it.Tipo.Value = "V"; it.Qtde.Value = 10.0; it.Valor.Value = 272.73;
                // Inserted straight through ItemFolha, without reprocessing, so the report reads
                // the item as stored.
                Assert.True(it.inserir());
                string relat = "";
                using (frmFolha frm = BaseComFolha.AbreFolha(BaseComFolha.ChavFolha))
                {
                    marca(frm, "cbFuncHorExt");
                    clica(frm, "BtnImpRelClick", true, f => { if (f is frmVisReport) relat = f.Controls.Find("edtTexto", true)[0].Text; });
                }
                // " +" allows any column spacing between the bond, the name and the three amounts.
                Assert.Matches(@"1001 +ANA MARIA SOUZA +0,00 +272,73 +272,73", relat);
            }
        }

        /// <summary>
        /// Generates the accounting integration files of the payroll, then prints the payroll. It
        /// checks the amounts in the text file and the net pay in the PDF, and that printing leaves
        /// no PDF in that folder.
        /// </summary>
        [Fact]
        public void IntegracaoContabil_GeraOsArquivosComOLiquidoDaFolha()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // The folder depends on the competence. Backslashes become forward slashes so the
                // path works with System.IO here.
                string dir = frmFolha.getPathTemp(BaseComFolha.Compet).Replace('\\', '/');
                // Removed first, so every file checked was written by this run.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                using (frmFolha frm = BaseComFolha.AbreFolha(BaseComFolha.ChavFolha))
                {
                    clica(frm, "btnArqIntegr_Click", false);
                    // the payroll printed afterwards (Imprimir folha): its preview leaves no PDF in the integration's folder
                    clica(frm, "BtnImprimirClick");
                }
                Assert.False(File.Exists(Path.Combine(dir, "fopag.pdf")));
                string txt = File.ReadAllText(Path.Combine(dir, "NORMAL_IntegracaoTemporariosBANCO_DO_BRASIL.txt"));
                // 000000000450000 is 4.500,00 in cents, the gross salary.
                Assert.Contains("3190110100S000000000450000", txt);
                // 000000000094500 is 945,00, the 21% employer share.
                Assert.Contains("3190130200S000000000094500", txt);
                string texto = pdfTexto(Path.Combine(dir, "NORMAL_IntegracaoTemporariosBANCO_DO_BRASIL.pdf"));
                // net = 4.500,00 - INSS 465,00 - IRRF 66,17; the IRRF base is no deduction
                Assert.Contains("3.968,83", texto);
                // The IRRF base appears nowhere in the summary.
                Assert.DoesNotContain("BASE IRRF", texto);
            }
        }

        /// <summary>
        /// The integration summary shown in the preview is padded with blank lines to a full page.
        /// </summary>
        [Fact]
        public void IntegracaoContabil_OResumoMostradoTemAPaginaFechada()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                string relat = "";
                using (frmFolha frm = BaseComFolha.AbreFolha(BaseComFolha.ChavFolha))
                    clica(frm, "btnArqIntegr_Click", false, f => { if (f is frmVisReport) relat = f.Controls.Find("edtTexto", true)[0].Text; });
                // the summary's one page, filled with blank lines up to the page length before it is shown
                Assert.Contains("RESUMO PARA A INTEGRACAO COM A CONTABILIDADE", relat);
                // Splitting on '\n' gives one more part than there are line ends. So Length - 1
                // counts the lines, which must equal the page length of a fresh RPMReport.
                Assert.Equal(new RPMReport("", false).MxLinha, relat.Split('\n').Length - 1);
            }
        }

        /// <summary>
        /// Processes a termination payroll. It checks the proportional 13th and vacation, the
        /// stored termination and the bond's new situation, then prints the term and the
        /// termination report for the period.
        /// </summary>
        [Fact]
        public void Rescisao_AFolhaDeRescisaoGravaARescisaoOTermoEARelacaoDoPeriodo()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // Type "5" makes the new payroll a termination payroll, dated at month end.
                int fol = BaseComFolha.NovaFolha(new DateTime(2014, 4, 30), "5");
                BaseComFolha.Processa(fol);
                // 4/12 of 13th and of vacation on 3.000,00, a third of vacation, INSS 8% on the 13th
                Assert.Equal(1000, evento(fol, "1002", 11));
                Assert.Equal(1000, evento(fol, "1002", 22));
                // A third of 1.000,00 of vacation, 333,33 to two decimals.
                Assert.Equal(333.33, evento(fol, "1002", 31), 2);
                // Link 27 is INSS on the 13th: 8% of 1.000,00 = 80,00.
                Assert.Equal(80, evento(fol, "1002", 27));
                DataTable resc = tbl("select RS.CODIG_RESCI from RESCISAO RS join RESUMO_FOLHA RF on RS.CODIG_RESUM = RF.CODIG_RESUM where RF.CODIG_FOLHA = @p0 and RS.CODIG_VINCU = '1002'", fol);
                Assert.Equal(1, resc.Rows.Count);
                // Bond 1002's situation becomes "2" after the termination.
                Assert.Equal("2", tbl("select SITUA_SERVI from SERVI_VINCU where CODIG_VINCU = '1002'").Rows[0][0].ToString());

                Rescisao rs = new Rescisao();
                rs.Chave.Value = resc.Rows[0][0].ToString();
                // Loads the termination by the key read above.
                rs.setVlrObjChave();
                // The term is expected as a PDF in the temp folder, under the bond's number.
                string pdf = BaseFirebird.Feito(Path.Combine(Path.GetTempPath(), "Rescisao_1002.pdf"));
                File.Delete(pdf);
                BaseComFolha.Responde(() => frmRescisao.impRescisao(rs));
                string texto = pdfTexto(pdf);
                Assert.Contains("JOSE CARLOS LIMA", texto);
                Assert.Contains("INSS SOBRE 13 SALARIO", texto);
                // 1.000,00 + 1.000,00 + 333,33 less the 80,00 gives 2.253,33.
                Assert.Contains("2.253,33", texto);

                // Relatórios > relação de rescisões por período
                string relat = "";
                // The report asks for two dates. The question mentioning "inicial" gets the start
                // of April, and the other gets the end.
                BaseComFolha.Responde(() => new Conferencia().impRescGraf(), true, f =>
                {
                    if (f is frmInputBox)
                        ((frmInputBox)f).edtText.Text = ((frmInputBox)f).lblMensag.Text.Contains("inicial") ? "01/04/2014" : "30/04/2014";
                    if (f is frmVisReport) relat = f.Controls.Find("edtTexto", true)[0].Text;
                });
                Assert.Contains("JOSE CARLOS LIMA", relat);
                // The line carries the date, the reason and the salary.
                Assert.Contains("30/04/2014 TERMINO DO CONTRA   3.000,00", relat);
            }
        }

        /// <summary>
        /// With no event linked to the 13th, processing warns. It still posts vacation and its
        /// third, and still stores the termination.
        /// </summary>
        [Fact]
        public void Rescisao_SemOEventoDo13Cadastrado_GravaARescisaoComAsFerias()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // no event of the base is linked to the 13th (linked event 11)
                utils.execParam("update TIPO_EVENTO set EVVIN_TIPEV = null where EVVIN_TIPEV = '11'");
                int fol = BaseComFolha.NovaFolha(new DateTime(2014, 4, 30), "5");
                // The warning names the missing link 11.
                Assert.Contains("O evento vinculado 11 (13 SALARIO) não foi encontrado!!!", BaseComFolha.Processa(fol));
                Assert.Equal(1000, evento(fol, "1002", 22));
                Assert.Equal(333.33, evento(fol, "1002", 31), 2);
                Assert.Equal(1, tbl("select RS.CODIG_RESCI from RESCISAO RS join RESUMO_FOLHA RF on RS.CODIG_RESUM = RF.CODIG_RESUM where RF.CODIG_FOLHA = @p0 and RS.CODIG_VINCU = '1002'", fol).Rows.Count);
            }
        }

        /// <summary>
        /// Builds the vacation schedule for 2013 and checks the enjoyment dates through the
        /// register. It exports the schedule, sends a third to the payroll, and checks the receipt
        /// and the vacation payroll. The steps share one schedule window and run in this order.
        /// </summary>
        [Fact]
        public void Ferias_EscalaGeradaGozoAlteradoFolhaDeFeriasEPlanilha()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                using (frmFerias frm = new frmFerias())
                {
                    BaseComFolha.Responde(() => { frm.Show(); Application.DoEvents(); });
                    ((NumericUpDown)frm.Controls.Find("edtExercicio", true)[0]).Value = 2013;
                    clica(frm, "BtnListFuncClick");
                    // Listing the employees writes one vacation row per bond, two here.
                    Assert.Equal(2, tbl("select * from FERIAS where AQUIS_INICI = '2013-01-02'").Rows.Count);

                    // the enjoyment of one period, through its register: before the acquisition ends it is refused
                    Ferias fer = new Ferias();
                    fer.CodVincu.Value = "1001";
                    fer.AquiInic.Value = "02/01/2013";
                    // Loads the period of 1001 that starts 02/01/2013.
                    fer.setVlrObjChave();
                    using (frmCadFerias cad = new frmCadFerias(null))
                    {
                        cad.Objeto = fer;
                        cad.TpAbert = Tipos.ShowFormCad.tpAlterar;
                        // The window is shown and saved inside Responde so the refusal text is
                        // captured.
                        string msgs = BaseComFolha.Responde(() =>
                        {
                            cad.Show();
                            Application.DoEvents();
                            // December 2013 falls before the period ending in January 2014, so
                            // saving is refused.
                            cad.Controls.Find("edtGozoInic", true)[0].Text = "01/12/2013";
                            cad.Controls.Find("edtGozoFinal", true)[0].Text = "30/12/2013";
                            cad.BtnSalvarClick(null, EventArgs.Empty);
                        });
                        Assert.Contains("O gozo deve começar depois do fim do período aquisitivo", msgs);
                    }
                    // Alterar > "Alteração apenas do servidor atual": the register opens on the row, open to change
                    DataGridView lista = (DataGridView)frm.Controls.Find("listFunc", true)[0];
                    // Moves the grid to bond 1001, so Ok opens the register for that row.
                    utils.posDGV(lista, "CODIG_VINCU", "1001");
                    clica(frm, "BtnOkClick", true, f =>
                    {
                        // typed as a user types: only into a field open to change
                        if (!(f is frmCadFerias) || !f.Controls.Find("edtGozoInic", true)[0].Enabled) return;
                        texto(f, "edtGozoInic", "01/04/2014");
                        texto(f, "edtGozoFinal", "30/04/2014");
                        salvar(f);
                    });
                    // The grid shows the change after saving, not only the table.
                    Assert.Contains(lista.Rows.Cast<DataGridViewRow>(), r => r.Cells["CODIG_VINCU"].Value.ToString() == "1001" && r.Cells["GOZO_INICI"].Value.ToString().StartsWith("01/04/2014"));
                    // The stored date is read back and formatted, to avoid depending on how the
                    // date is written.
                    Assert.Equal("01/04/2014", comum.Funcoes.StrToDate(tbl("select GOZO_INICI from FERIAS where CODIG_VINCU = '1001' and AQUIS_INICI = '2013-01-02'").Rows[0][0].ToString()).ToString("dd/MM/yyyy"));

                    // the spreadsheet of the schedule (Exportar, option 2)
                    string xls = Path.Combine(Application.StartupPath, "ferias.xls");
                    File.Delete(xls);
                    // Option 2 in the export question writes the spreadsheet.
                    clica(frm, "BtnExpHtmlClick", false, f => { if (f is frmOpcoes) ((frmOpcoes)f).rbOpcao_2.Checked = true; });
                    // Read back with ModelPers.getTblExcel. Its columns include MATRI and AQUIS01.
                    DataTable plan = ModelPers.getTblExcel(xls);
                    Assert.Contains(plan.Rows.Cast<DataRow>(), r => r["MATRI"].ToString() == "1001" && r["AQUIS01"].ToString() == "02/01/2013");

                    // Enviar para Folha, the third of 1002's vacation of 05/2014 into the open normal payroll: posted, and no wait window left on the screen
                    utils.execParam("update FERIAS set GOZO_INICI = @p0, GOZO_FINAL = @p1 where CODIG_VINCU = '1002'", new DateTime(2014, 5, 1), new DateTime(2014, 5, 30));
                    clica(frm, "BtnListFuncClick");
                    // The competence asked for is 05/2014.
                    clica(frm, "BtnEnvFolhaClick", true, f => { if (f is frmInputBox) ((frmInputBox)f).edtText.Text = "05/2014"; });
                    // Link 18 is the third: a third of 3.000,00 = 1.000,00, posted to the base
                    // payroll.
                    Assert.Equal(1000, evento(BaseComFolha.ChavFolha, "1002", 18));
                    // Only a visible wait window counts. A hidden one that is still open is
                    // allowed.
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmAguarde && f.Visible);

                    // the period's receipt for the portal, with a cash allowance of 500,00 also in that normal payroll: counted once, as allowance
                    fer = new Ferias();
                    fer.CodVincu.Value = "1002";
                    fer.AquiInic.Value = "02/01/2013";
                    fer.setVlrObjChave();
                    utils.execParam("insert into TIPO_EVENTO (CODIG_TIPEV, DESCR_TIPEV, TIPO_TIPEV, EVVIN_TIPEV, ATIVO_TIPEV) values (600, 'ABONO PECUNIARIO', 'V', 60, '1')");
                    // The allowance is put on the summary the period points to, which is the same
                    // normal payroll.
                    utils.execParam("insert into ITENS_RESUMO (CODIG_RESUM, CODIG_EVENT, TIPO_EVENT, QUANT_EVENT, VALOR_EVENT) values (@p0, 600, 'V', 10, 500)", fer.ChavResum.Value);
                    // The true argument asks for the receipt's data. Only its first row is
                    // checked.
                    DataRow rec = frmFerias.impRecFer(fer, true).Rows[0];
                    // 500,00 appears as the allowance and is not added to the pay.
                    Assert.Equal("500,00", rec["ABONO_PECUN"]);
                    Assert.Equal("3.000,00", rec["REMUN_SERVI"]);
                }

                // the vacation payroll of the month: vacation and its third on top of the month's normal payroll
                int fol = BaseComFolha.NovaFolha(new DateTime(2014, 4, 30), "4");
                BaseComFolha.Processa(fol);
                // Link 23 is vacation: 1001's salary of 1.500,00.
                Assert.Equal(1500, evento(fol, "1001", 23));
                // A third of 1.500,00 = 500,00.
                Assert.Equal(500, evento(fol, "1001", 18));
                // INSS 11% of 3.500,00 less the 135,00 of the normal payroll
                Assert.Equal(250, evento(fol, "1001", 8));
            }
        }

        /// <summary>
        /// Compares the net pay of two competences, then checks the payroll's closing tree of
        /// control unit, budget unit and bond type.
        /// </summary>
        [Fact]
        public void CompararDuasFolhas_ListaADiferencaDoLiquidoEAEstruturaDeFechamento()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // March carries the union contribution (one day of pay)
                int marco = BaseComFolha.NovaFolha(new DateTime(2014, 3, 31), "1");
                BaseComFolha.Processa(marco);
                using (frmComp2Fols frm = new frmComp2Fols())
                {
                    BaseComFolha.Responde(() => { frm.Show(); Application.DoEvents(); });
                    frm.Controls.Find("edtCompet1", true)[0].Text = "03/2014";
                    frm.Controls.Find("edtCompet2", true)[0].Text = "04/2014";
                    // Compares by net pay.
                    marca(frm, "rbOpc_Liq");
                    // The message gives the count of bonds with a difference.
                    string msgs = BaseComFolha.Responde(() => Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty));
                    Assert.Contains("Quantidade com diferença: 2", msgs);
                    DataGridView lista = (DataGridView)frm.Controls.Find("listDifer", true)[0];
                    Assert.Contains(lista.Rows.Cast<DataGridViewRow>(), r => r.Cells["MATRICULA"].Value.ToString() == "1001" &&
                        (double)r.Cells["COMPET_1"].Value == 1315 && (double)r.Cells["COMPET_2"].Value == 1365 && (double)r.Cells["DIFERENCA"].Value == 50);
                    // 3.000,00 / 30 = 100,00 for 1002.
                    Assert.Contains(lista.Rows.Cast<DataGridViewRow>(), r => r.Cells["MATRICULA"].Value.ToString() == "1002" && (double)r.Cells["DIFERENCA"].Value == 100);
                    // a servant paid in the first month and not at all in the second is listed with a drop to zero
                    frm.Controls.Find("edtCompet2", true)[0].Text = "05/2014";
                    BaseComFolha.Responde(() => Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty));
                    Assert.Contains(lista.Rows.Cast<DataGridViewRow>(), r => r.Cells["MATRICULA"].Value.ToString() == "1001" &&
                        (double)r.Cells["COMPET_1"].Value == 1315 && (double)r.Cells["COMPET_2"].Value == 0 && (double)r.Cells["DIFERENCA"].Value == -1315);
                }

                // closing structure of the payroll: control unit, budget unit, bond type
                using (frmListEstrut frm = new frmListEstrut(BaseComFolha.ChavFolha))
                {
                    BaseComFolha.Responde(() => { frm.Show(); Application.DoEvents(); });
                    // The tree has three levels: control unit, then budget unit with its code,
                    // then bond type.
                    TreeView arv = (TreeView)frm.Controls.Find("ListEstrut", true)[0];
                    Assert.Equal("ADMINISTRACAO", arv.Nodes[0].Text);
                    Assert.Equal("001-SECRETARIA DE ADMINISTRACAO", arv.Nodes[0].Nodes[0].Text);
                    Assert.Equal("EFETIVO", arv.Nodes[0].Nodes[0].Nodes[0].Text);
                }
            }
        }

        /// <summary>
        /// Creates a provider and saves a receipt through the receipt window after two refused
        /// saves. The receipt lands in a receipts payroll with INSS, is printed, and appears in the
        /// receipts report for the period.
        /// </summary>
        [Fact]
        public void Recibo_GeradoPeloMenuCalculaNaFolhaDeRecibosImprimeEEntraNaRelacao()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // a provider (receipt bond on the RECIBO/FAVORECIDO bond type and cargo)
                Servidor prest = new Servidor();
                // The provider is created directly, with key 3.
                prest.Chave.Value = "3"; prest.Nome.Value = "MARCOS PRESTADOR"; prest.Cpf.Value = "39053344705";
                prest.inserir();
                ServiVincul vp = new ServiVincul();
                // Codes 999999 for sector, position and function are the receipt bond type and
                // position.
                vp.CodVincul.Value = "REC0001"; vp.ChavServi.Value = "3"; vp.Secretaria.Value = "1"; vp.Secao.Value = "1"; vp.Setor.Value = "999999";
                vp.Cargo.Value = "999999"; vp.Funcao.Value = "999999"; vp.Situacao.Value = "1"; vp.Admissao.Value = "01/04/2014"; vp.TipPrevid.Value = "1";
                // Inserted directly so the receipt window can find bond REC0001.
                vp.inserir();

                using (frmRecibo frm = new frmRecibo(null, null, null))
                {
                    string msgs = BaseComFolha.Responde(() =>
                    {
                        frm.Show();
                        Application.DoEvents();
                        frm.BtnNovoClick(null, EventArgs.Empty);
                        // Salvar with nothing typed, then with the value alone: refused as a register refuses a required field left empty
                        frm.BtnSalvarClick(null, EventArgs.Empty);
                        frm.edtValor.Text = "1.000,00";
                        // With only the value filled, the save is refused for the bond.
                        frm.BtnSalvarClick(null, EventArgs.Empty);
                        frm.edtExerc.Text = "2014";
                        frm.edtCodVincul.Text = "REC0001";
                        frm.edtData.Text = "15/04/2014";
                        frm.edtHist1.Text = "SERVICOS DE MANUTENCAO";
                        frm.edtCatSfp.Text = "13";
                        frm.edtValor.Text = "1.000,00";
                        // Both taxes are applied. The 1.000,00 stays in the exempt IRRF band, so
                        // only INSS shows.
                        frm.chBxAplicINSS.Checked = true;
                        frm.chBxAplicIRRF.Checked = true;
                        frm.BtnSalvarClick(null, EventArgs.Empty);
                    });
                    // Both refusals come back as captured messages, so neither save throws.
                    Assert.Contains("'Valor bruto' está sem valor", msgs);
                    Assert.Contains("'Matrícula' está sem valor", msgs);
                    // Only the third save writes a receipt.
                    Assert.Equal(1, tbl("select * from RECIBO").Rows.Count);
                    DataTable rec = tbl("select R.NRREC_RECIB, RF.CODIG_FOLHA from RECIBO R join RESUMO_FOLHA RF on R.CODIG_RESUM = RF.CODIG_RESUM where R.CODIG_VINCU = 'REC0001'");
                    Assert.Equal(1, rec.Rows.Count);
                    int fol = comum.Funcoes.StrToInt(rec.Rows[0]["CODIG_FOLHA"].ToString());
                    // The receipt's payroll has subtype "3".
                    Assert.Equal("3", tbl("select SUBTP_FOLHA from FOLHA where CODIG_FOLHA = @p0", fol).Rows[0][0].ToString());
                    // the receipt's value and the 11% of INSS on receipts
                    Assert.Equal(1000, evento(fol, "REC0001", 1));
                    // 11% of 1.000,00 = 110,00.
                    Assert.Equal(110, evento(fol, "REC0001", 8));

                    // The receipts are expected as a PDF in the temp folder.
                    string pdf = BaseFirebird.Feito(Path.Combine(Path.GetTempPath(), "Recibos.pdf"));
                    File.Delete(pdf);
                    clica(frm, "btnImprimir_Click");
                    string texto = pdfTexto(pdf);
                    Assert.Contains("MARCOS PRESTADOR", texto);
                    Assert.Contains("1.000,00", texto);
                }

                // Relatórios > recibos por período
                string relat = "";
                // The period window is filled with April. The preview text is then kept.
                BaseComFolha.Responde(() => new Relatorio().relRecPer(), true, f =>
                {
                    if (f is frmPeriodo) { ((frmPeriodo)f).edtData1.Text = "01/04/2014"; ((frmPeriodo)f).edtData2.Text = "30/04/2014"; }
                    if (f is frmVisReport) relat = f.Controls.Find("edtTexto", true)[0].Text;
                });
                // 1.000,00 gross less 110,00 INSS and zero in the other columns gives 890,00 net.
                // The name column is cut to fit its width.
                Assert.Contains("00001 MARCOS PRESTADO   1.000,00   110,00     0,00     0,00     0,00     890,00", relat);
            }
        }
    }
}
