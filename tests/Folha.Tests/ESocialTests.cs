/*
 * Drives the Folha eSocial screen as a user would. Tests pick rows of its listTbl grid, call its
 * private button handlers through Dialogos.Chama, and let Dialogos or Atendente answer the modal
 * windows. "Gerar XML" writes Envio.xml under a Cod_<n> folder and starts AssinadorXML.exe as a
 * separate process. argAssinador finds that process through /proc, takes its argument and kills
 * it, and assina replays the argument in an in-process FrmPrincipal to sign and send. Receipts are
 * only checked after the screen has been opened again. Every test runs under BaseFirebird.Trava
 * and closes infoBD.Conn in its finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Folha.classes;
using Folha.forms;
using Xunit;

namespace Folha.Tests
{
    public class ESocialTests
    {
        /// <summary>
        /// Returns the first column of the first row, trimmed, read through the shared infoBD.Conn.
        /// A query that returns no rows throws at Rows[0] instead of giving an empty string.
        /// </summary>
        private static string vlr(string sql)
        {
            return infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn).Tables[0].Rows[0][0].ToString().Trim();
        }

        /// <summary>Opens the eSocial screen as its menu item does and waits for its list.</summary>
        private static frmESocial abreTela()
        {
            frmESocial frm = new frmESocial("1", null);
            // Any message box raised while the form loads is answered. The twenty DoEvents passes
            // pump the queue a fixed number of times; they do not wait on any condition.
            using (new Dialogos())
            {
                frm.Show();
                for (int i = 0; i < 20; i++) Application.DoEvents();
            }
            return frm;
        }

        /// <summary>
        /// The signer started by Folha: alive after its start (it read its argument), and that argument as the
        /// process received it (Linux /proc); then it is ended.
        /// </summary>
        private static string argAssinador()
        {
            // Polls up to 100 times with 50 ms sleeps, so a signer is looked for during roughly
            // five seconds plus scan time.
            for (int t = 0; t < 100; t++)
            {
                foreach (Process p in Process.GetProcesses())
                {
                    string cmd = "";
                    // Processes that have exited or whose cmdline cannot be read leave cmd empty
                    // and never match.
                    try { cmd = File.ReadAllText("/proc/" + p.Id + "/cmdline"); } catch { }
                    // cmdline is NUL-separated and ends in a NUL. For example,
                    // "mono\0/d/AssinadorXML.exe\0X\0" splits into four items with "" last, so
                    // index Length-3 is the executable and Length-2 its single argument X.
                    string[] argv = cmd.Split('\0');
                    if (argv.Length > 2 && argv[argv.Length - 3].EndsWith("AssinadorXML.exe") && argv[argv.Length - 2].Contains("Envio.xml"))
                    {
                        // Waits four seconds before checking that the process is still alive. A
                        // signer that quit on its argument makes the method return "" instead of
                        // the argument.
                        System.Threading.Thread.Sleep(4000);
                        bool vivo = !p.HasExited;
                        if (vivo) p.Kill();
                        return vivo ? argv[argv.Length - 2] : "";
                    }
                }
                System.Threading.Thread.Sleep(50);
            }
            return "";
        }

        /// <summary>The row cod (RETIFICAR retif) made current in the screen's list, as a user clicks it; returns the list.</summary>
        private static DataGridView selLinha(frmESocial frm, string cod, string retif)
        {
            DataGridView lista = (DataGridView)frm.Controls.Find("listTbl", true)[0];
            // The loop does not break, so when several rows match, the last one becomes current.
            foreach (DataGridViewRow r in lista.Rows)
                if (r.Cells["CODIGO"].Value.ToString().Equals(cod) && r.Cells["RETIFICAR"].Value.ToString().Equals(retif))
                    lista.CurrentCell = r.Cells["CODIGO"];
            // Only CODIGO is checked. If no row matched, the previous current row stays and this
            // assert catches it only when its code differs.
            Assert.Equal(cod, lista.CurrentRow.Cells["CODIGO"].Value.ToString());
            return lista;
        }

        /// <summary>"Assinar" in AssinadorXML opened with the batch table arg: signed with the certificate of the user's store and sent to the eSocial stand-in.</summary>
        private static void assina(string arg)
        {
            AssinadorXML.FrmPrincipal ass = new AssinadorXML.FrmPrincipal(arg);
            using (new Dialogos())
            {
                ass.Show();
                // Calls the private click handler directly, with a null sender, inside the
                // Dialogos scope so the boxes it opens are closed.
                Dialogos.Chama(ass, "bntAssinar_Click", null, EventArgs.Empty);
            }
            ((Timer)typeof(AssinadorXML.FrmPrincipal).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ass)).Enabled = false;
            ass.Dispose();
        }

        /// <summary>"Gerar XML" on the row cod of the list (the employees checked as the list offers them), then the batch signed and sent by the signer it opened.</summary>
        private static void geraEAssina(frmESocial frm, string cod, string retif)
        {
            // The row must have something pending, otherwise "Gerar XML" would have nothing to put
            // in a batch.
            Assert.NotEqual("0", selLinha(frm, cod, retif).CurrentRow.Cells["PENDENTE"].Value.ToString());
            // Atendente handles only frmExibFuncFil, by clicking its OK as listed. The "== null"
            // turns the call's return value into the bool that Trata expects, and other forms get
            // false.
            using (new Atendente { Trata = f => f is frmExibFuncFil && Dialogos.Chama(f, "btnOk_Click", null, EventArgs.Empty) == null })
                Dialogos.Chama(frm, "btnGerarXML_Click", null, EventArgs.Empty);
            string arg = argAssinador();
            // An empty argument means no signer was found alive, so there is nothing to sign.
            Assert.NotEqual("", arg);
            assina(arg);
        }

        /// <summary>The signer beside the program (its libraries found where the tests' are) and the eSocial addresses of the shipped configura.xml.</summary>
        private static string preparaAssinador()
        {
            string exe = Path.Combine(Application.StartupPath, "AssinadorXML.exe");
            // The signer is copied next to the program's StartupPath, and MONO_PATH points the
            // runtime at the tests' directory so that the copied exe finds its assemblies there.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AssinadorXML.exe"), exe, true);
            Environment.SetEnvironmentVariable("MONO_PATH", AppDomain.CurrentDomain.BaseDirectory);
            LegaisDados.Config("URL_ESOC_ENVIO", "URL_ESOC_CONSULTA");
            return exe;
        }

        [Fact]
        public void S2200_LoteGeradoAssinadoEnviado_RecibosVoltamAosVinculos()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                string dir = Application.StartupPath + "\\Dados\\ESocial\\" + LegaisDados.Cnpj;
                // Removing the CNPJ folder first ensures the Cod_n files read below were written
                // by this run.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                try
                {
                    // Folha: the S-2200 row, "Gerar XML", both employees checked in the list
                    frmESocial frm = abreTela();
                    DataGridView lista = (DataGridView)frm.Controls.Find("listTbl", true)[0];
                    foreach (DataGridViewRow r in lista.Rows)
                        if (r.Cells["CODIGO"].Value.ToString().Equals("S-2200") && r.Cells["RETIFICAR"].Value.ToString().Equals("2"))
                            lista.CurrentCell = r.Cells["CODIGO"];
                    // Two pending here is what the later asserts rely on: both employees end up in
                    // the one batch.
                    Assert.Equal("2", lista.CurrentRow.Cells["PENDENTE"].Value.ToString());
                    // btnGerarXML_Click blocks in the employee list's ShowDialog. Its modal loop
                    // still dispatches this Windows Forms timer, which confirms the list by
                    // clicking OK.
                    Timer escolhe = new Timer { Interval = 100 };
                    escolhe.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms)
                            if (f is frmExibFuncFil && f.Modal)
                            {
                                Dialogos.Chama(f, "btnOk_Click", null, EventArgs.Empty);
                                break;
                            }
                    };
                    escolhe.Start();
                    // the signer beside the program, its libraries found where the tests' are
                    string exe = Path.Combine(Application.StartupPath, "AssinadorXML.exe");
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AssinadorXML.exe"), exe, true);
                    Environment.SetEnvironmentVariable("MONO_PATH", AppDomain.CurrentDomain.BaseDirectory);
                    Dialogos.Chama(frm, "btnGerarXML_Click", null, EventArgs.Empty);
                    escolhe.Dispose();
                    frm.Dispose();

                    string envio = File.ReadAllText(dir + "\\Cod_1\\Envio.xml");
                    Assert.Contains("<envioLoteEventos grupo=\"2\">", envio);
                    // Splitting on the Id prefix yields one more piece than there are occurrences.
                    // Two admission events give three pieces, and 3 - 1 = 2.
                    Assert.Equal(2, envio.Split(new[] { "<evtAdmissao Id=\"ID1112223330000002" }, StringSplitOptions.None).Length - 1);
                    Assert.Contains("<cpfTrab>52998224725</cpfTrab>", envio);
                    // Before signing, the first bond's RECIB_ESOCI holds the asserted text and
                    // batch 1 has situation 1. After the return, both change further down.
                    Assert.Equal("_1_ EM PROC.", vlr("select RECIB_ESOCI from SERVI_VINCU where CODIG_VINCU = '" + LegaisDados.Matric[0] + "'"));
                    Assert.Equal("1", vlr("select SITUA_ESOCI from ESOCIAL where CODIG_ESOCI = 1"));

                    // the batch table reaches AssinadorXML whole (its XML keeps the quotes)
                    string arg = argAssinador();
                    Assert.Contains("xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"", arg);
                    Assert.EndsWith("&N", arg);

                    // AssinadorXML signs with the certificate of the user's store and sends to the eSocial stand-in
                    utils.setVlrConfig(Application.StartupPath, "URL_ESOC_ENVIO", "http://localhost:8095/servicos/empregador/enviarloteeventos/WsEnviarLoteEventos.svc");
                    utils.setVlrConfig(Application.StartupPath, "URL_ESOC_CONSULTA", "http://localhost:8095/servicos/empregador/consultarloteeventos/WsConsultarLoteEventos.svc");
                    AssinadorXML.FrmPrincipal ass = new AssinadorXML.FrmPrincipal(arg);
                    using (new Dialogos())
                    {
                        ass.Show();
                        Dialogos.Chama(ass, "bntAssinar_Click", null, EventArgs.Empty);
                    }
                    ((Timer)typeof(AssinadorXML.FrmPrincipal).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ass)).Enabled = false;
                    ass.Dispose();
                    // The signed copy and the reply are written beside Envio.xml in the same Cod_1
                    // folder.
                    Assert.Contains("SignatureValue", File.ReadAllText(dir + "\\Cod_1\\Envio-ASSINADO.xml"));
                    Assert.Contains("<cdResposta>201</cdResposta>", File.ReadAllText(dir + "\\Cod_1\\RetornoEnvio.xml"));

                    // Folha reads the returns when the screen opens again: receipts in the bonds and the batch
                    abreTela().Dispose();
                    // Both bonds now hold receipts, and batch 1 has moved from situation 1 to 2.
                    Assert.StartsWith("1.1.", vlr("select RECIB_ESOCI from SERVI_VINCU where CODIG_VINCU = '" + LegaisDados.Matric[0] + "'"));
                    Assert.StartsWith("1.1.", vlr("select RECIB_ESOCI from SERVI_VINCU where CODIG_VINCU = '" + LegaisDados.Matric[1] + "'"));
                    Assert.Equal("2", vlr("select SITUA_ESOCI from ESOCIAL where CODIG_ESOCI = 1"));
                    Assert.Equal("OK em 02/02", vlr("select RECIB_ESOCI from ESOCIAL where CODIG_ESOCI = 1"));
                    // the tab of the batches sent lists it finished
                    using (frmESocial tela = abreTela())
                    {
                        ((TabControl)tela.Controls.Find("tabControl1", true)[0]).SelectedTab = (TabPage)tela.Controls.Find("tabMonitor", true)[0];
                        Assert.Equal("Finalizado", ((DataGridView)tela.Controls.Find("listEnviados", true)[0]).Rows[0].Cells["DESCR_SITUCAO"].Value);
                    }
                }
                finally
                {
                    // The copied signer and MONO_PATH are undone even when an assert fails. The
                    // CNPJ folder is left until the next run deletes it.
                    File.Delete(Path.Combine(Application.StartupPath, "AssinadorXML.exe"));
                    Environment.SetEnvironmentVariable("MONO_PATH", null);
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void TabelasDoEmpregador_LoteDoEmpregadorEDasRubricas_IdsMarcadosParaORetorno_NoMaximo50Eventos_ReciboDoEmpregadorLido()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                string dir = Application.StartupPath + "\\Dados\\ESocial\\" + LegaisDados.Cnpj;
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                // preparaAssinador runs before the try, so if it throws, the finally and its
                // cleanup are skipped.
                string exe = preparaAssinador();
                try
                {
                    // an institution with no HR head: the employer's builder gives its message, and no batch is recorded, written or opened
                    utils.execParam("update INSTITUICAO set CHFRH_INSTI = null");
                    frmESocial frm = abreTela();
                    selLinha(frm, "S-1000", "");
                    using (Dialogos d = new Dialogos())
                    {
                        Dialogos.Chama(frm, "btnGerarXML_Click", null, EventArgs.Empty);
                        Assert.Contains("Responsável pelo RH", d.Mensagens);
                    }
                    // The refusal must leave no ESOCIAL row and no folder, and argAssinador
                    // finding no signer during its whole polling window proves none was started.
                    Assert.Equal("0", vlr("select count(*) from ESOCIAL"));
                    Assert.False(Directory.Exists(dir));
                    Assert.Equal("", argAssinador());
                    frm.Dispose();
                    // The first employee becomes HR head again, so the next S-1000 generation can
                    // succeed.
                    utils.execParam("update INSTITUICAO set CHFRH_INSTI = @p0", LegaisDados.Matric[0]);

                    // the employer's row (one event) and the rubrics' row (one event per rubric): "Gerar XML" on each, no wait window
                    // left on the screen (key 1 went to the batch not made)
                    frm = abreTela();
                    string[] evtos = { "S-1000", "S-1010" };
                    int rubricas = 0;
                    string argEmpreg = "";
                    DataGridView lista = null;
                    for (int n = 0; n < evtos.Length; n++)
                    {
                        lista = selLinha(frm, evtos[n], "");
                        // PENDENTE is read before generating. For S-1010 it is the rubric count
                        // that the 50-event limit is checked against.
                        rubricas = int.Parse(lista.CurrentRow.Cells["PENDENTE"].Value.ToString());
                        using (new Dialogos())
                            Dialogos.Chama(frm, "btnGerarXML_Click", null, EventArgs.Empty);
                        // The message shows the title of any wait window left open, should one
                        // remain.
                        foreach (Form f in Application.OpenForms)
                            Assert.False(f is frmAguarde, f.Text);
                        // Batch keys follow the loop shifted by two: S-1000 goes to Cod_2 and
                        // S-1010 to Cod_3.
                        string cod = (n + 2).ToString();
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        doc.Load(dir + "\\Cod_" + cod + "\\Envio.xml");
                        System.Xml.XmlNodeList evts = doc.GetElementsByTagName("evento");
                        // The employer batch carries one event. The rubric batch stops at 50, and
                        // the next assert makes that limit meaningful by requiring more than 50
                        // pending.
                        Assert.Equal(n == 0 ? 1 : 50, evts.Count);
                        Assert.True(n == 0 || rubricas > 50);
                        foreach (System.Xml.XmlElement e in evts)
                            Assert.Equal(e.GetAttribute("Id"), ((System.Xml.XmlElement)e.FirstChild.FirstChild).GetAttribute("Id"));
                        // TABEL_ESOCI and SITUA_ESOCI are concatenated, so "S-10001" means table
                        // S-1000 in situation 1.
                        Assert.Equal(evtos[n] + "1", vlr("select TABEL_ESOCI || SITUA_ESOCI from ESOCIAL where CODIG_ESOCI = " + cod));
                        // Only the employer's signer argument is kept. The rubrics' signer is left
                        // running until the finally block kills it.
                        if (n == 0) argEmpreg = argAssinador();
                    }
                    // the rubrics tagged with the Ids the return processing reads back from Envio.xml; the rest still pending
                    System.Data.DataTable env = (System.Data.DataTable)Dialogos.Chama(frm, "getTblEnvioLote", "S-1010", dir + "\\Cod_3", "3");
                    Assert.Equal(50, env.Rows.Count);
                    foreach (System.Data.DataRow r in env.Rows)
                        Assert.Equal(r["CODIG_EVENT"].ToString(), vlr("select CODIG_EVENT from TIPO_EVENT_ESOCI where IDENT_ENVIO = '" + r["IDRPM"] + "'"));
                    // lista still points at the S-1010 row, which must now show the remainder. For
                    // example, 73 pending before leaves 23.
                    Assert.Equal((rubricas - 50).ToString(), lista.CurrentRow.Cells["PENDENTE"].Value.ToString());
                    frm.Dispose();

                    // the employer's batch signed and sent: its receipt read when the screen opens again, and S-1000 no longer pending
                    assina(argEmpreg);
                    frm = abreTela();
                    Assert.Equal("2", vlr("select SITUA_ESOCI from ESOCIAL where CODIG_ESOCI = 2"));
                    Assert.Equal("0", selLinha(frm, "S-1000", "").CurrentRow.Cells["PENDENTE"].Value.ToString());
                    frm.Dispose();
                }
                finally
                {
                    // the signers opened (one a batch: Mono names the process mono, so the check for an open one misses it)
                    foreach (Process p in Process.GetProcesses())
                    {
                        string cmd = "";
                        try { cmd = File.ReadAllText("/proc/" + p.Id + "/cmdline"); } catch { }
                        // Matching the path followed by a NUL requires the exe path as a whole
                        // argument, not as a prefix of a longer one.
                        if (cmd.Contains(exe + "\0")) p.Kill();
                    }
                    File.Delete(exe);
                    Environment.SetEnvironmentVariable("MONO_PATH", null);
                    if (Directory.Exists(dir)) Directory.Delete(dir, true);
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void EventosDosCadastros_CatAfastamentoDesligamento_LotesAceitos_RecibosNosRegistros()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                string dir = Application.StartupPath + "\\Dados\\ESocial\\" + LegaisDados.Cnpj;
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                string exe = preparaAssinador();
                try
                {
                    // a CAT and an absence of the first employee, the termination of the second (its payroll's summary, blocked)
                    Cat cat = new Cat();
                    cat.fieldByName("CODIG_CAT").Value = 1; cat.fieldByName("CODIG_VINCU").Value = LegaisDados.Matric[0]; cat.fieldByName("DATA_CAT").Value = "10/03/2023";
                    cat.fieldByName("TPCAT_CAT").Value = "1"; cat.fieldByName("POLIC_CAT").Value = "N"; cat.fieldByName("AFAST_CAT").Value = "N";
                    cat.inserir();
                    Afastamento af = new Afastamento();
                    af.CodVincul.Value = LegaisDados.Matric[0]; af.Inicio.Value = "01/04/2023"; af.InicAtest.Value = "01/04/2023"; af.Fim.Value = "20/04/2023"; af.Tipo.Value = 10;
                    af.inserir();
                    Rescisao resc = new Rescisao();
                    resc.Chave.Value = 1; resc.CodVincul.Value = LegaisDados.Matric[1]; resc.Data.Value = "31/05/2023"; resc.Deslig.Value = 10;
                    resc.ChavResum.Value = 2; resc.BloqResc.Value = "1";
                    resc.inserir();

                    // "Gerar XML" on each row, each batch signed and sent
                    frmESocial frm = abreTela();
                    string[] evtos = { "S-2210", "S-2230", "S-2299" };
                    string[] tags = { "evtCAT", "evtAfastTemp", "evtDeslig" };
                    for (int n = 0; n < evtos.Length; n++)
                    {
                        // RETIFICAR is "" for the S-2210 row and "2" for the others, matching how
                        // each row is listed.
                        geraEAssina(frm, evtos[n], n == 0 ? "" : "2");
                        // Batches are numbered in loop order: n = 0 writes Cod_1, up to Cod_3.
                        Assert.Contains("<" + tags[n] + " Id=\"ID1112223330000002", File.ReadAllText(dir + "\\Cod_" + (n + 1) + "\\Envio.xml"));
                        Assert.Contains("<cdResposta>201</cdResposta>", File.ReadAllText(dir + "\\Cod_" + (n + 1) + "\\RetornoEnvio.xml"));
                    }
                    frm.Dispose();

                    // the receipts in the registers' rows when the screen opens again
                    abreTela().Dispose();
                    Assert.StartsWith("1.1.", Uteis.valor("select RECIB_ESOCI from CAT where CODIG_CAT = 1"));
                    Assert.StartsWith("1.1.", Uteis.valor("select RECIB_ESOCI from AFAST_MATERNIDADE where CODIG_VINCU = '" + LegaisDados.Matric[0] + "'"));
                    Assert.StartsWith("1.1.", Uteis.valor("select RECIB_ESOCI from RESCISAO where CODIG_RESCI = 1"));
                    // All three batches must have reached situation 2 after the returns were read.
                    Assert.Equal("3", Uteis.valor("select count(*) from ESOCIAL where SITUA_ESOCI = '2'"));
                }
                finally
                {
                    File.Delete(exe);
                    Environment.SetEnvironmentVariable("MONO_PATH", null);
                    if (Directory.Exists(dir)) Directory.Delete(dir, true);
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void EventosPeriodicos_RemuneracaoPagamentoEFechamentoDoMes_LotesAceitos_RecibosNasRemuneracoes()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                string dir = Application.StartupPath + "\\Dados\\ESocial\\" + LegaisDados.Cnpj;
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                string exe = preparaAssinador();
                try
                {
                    // the closed payroll of 08/2022 as a licensed base holds it (the 04/2014 one's summaries and items, paid on 31/08/2022)
                    int fol = BaseComFolha.NovaFolha(new DateTime(2022, 8, 31), "1");
                    utils.execParam("update FOLHA set STATU_FOLHA = '2' where CODIG_FOLHA = @p0", fol);
                    const string cpos = "FUNCA_SERVI, VALOR_SERVI, PENDE_SERVI, CODIG_VINCU, SECAO_SERVI, EMPRE_SERVI, SETOR_SERVI, BASE_INSS, BASE_IRRF, " +
                                        "TPPRE_RESUM, PROFE_CDSD, VINCU_PRINC, EXCED_DIARI, HORIS_SERVI, QTDDP_IRRF";
                    // Summaries are copied with their keys shifted by two. For example, summaries
                    // 1 and 2 become 3 and 4 under fol.
                    utils.execParam("insert into RESUMO_FOLHA (CODIG_RESUM, CODIG_FOLHA, " + cpos + ") select CODIG_RESUM + 2, @p0, " + cpos +
                                    " from RESUMO_FOLHA where CODIG_FOLHA = @p1", fol, BaseComFolha.ChavFolha);
                    // This copies every ITENS_RESUMO row, not only those of the source payroll,
                    // also shifted by two so they follow the copied summaries.
                    utils.execParam("insert into ITENS_RESUMO (CODIG_RESUM, CODIG_EVENT, QUANT_EVENT, VALOR_EVENT, TIPO_EVENT) " +
                                    "select CODIG_RESUM + 2, CODIG_EVENT, QUANT_EVENT, VALOR_EVENT, TIPO_EVENT from ITENS_RESUMO");
                    // Setting the sequence to 4 matches the highest copied key when the source
                    // summaries are 1 and 2.
                    utils.execParam("update SEQUENCIAL set ULTIM_SEQUE = 4 where TABEL_SEQUE = 'RESUMO_FOLHA'");

                    // the remuneration of 08/2022 (one event per CPF), its payments and the closing of the month
                    frmESocial frm = abreTela();
                    string[] evtos = { "S-1200", "S-1210", "S-1299" };
                    string[] tags = { "evtRemun", "evtPgtos", "evtFechaEvPer" };
                    for (int n = 0; n < evtos.Length; n++)
                    {
                        geraEAssina(frm, evtos[n], "");
                        string envio = File.ReadAllText(dir + "\\Cod_" + (n + 1) + "\\Envio.xml");
                        // S-1200 and S-1210 hold one event for each of the two CPFs. S-1299 holds
                        // a single event.
                        Assert.Equal(n < 2 ? 2 : 1, envio.Split(new[] { "<" + tags[n] + " Id=" }, StringSplitOptions.None).Length - 1);
                        Assert.Contains("<cdResposta>201</cdResposta>", File.ReadAllText(dir + "\\Cod_" + (n + 1) + "\\RetornoEnvio.xml"));
                    }
                    Assert.Contains("<cpfTrab>52998224725</cpfTrab>", File.ReadAllText(dir + "\\Cod_1\\Envio.xml"));
                    Assert.Contains("<evtPgtos>S</evtPgtos>", File.ReadAllText(dir + "\\Cod_3\\Envio.xml"));
                    frm.Dispose();

                    // the receipts in the remunerations of each CPF and in the month's closing
                    abreTela().Dispose();
                    // Both CPFs' remunerations must carry the S-1200 receipt and the S-1210
                    // receipt.
                    Assert.Equal("2", Uteis.valor("select count(*) from REMUNERA where COMPE_REMUN = 202208 and RECIB_ESOCI like '1.1.%' and RECIB_ESOCI_1210 like '1.1.%'"));
                    Assert.StartsWith("1.1.", Uteis.valor("select RECIB_ESOCI from FECHA_FOLHA where MES_FECHA = 202208"));

                    // the sent S-1210 batch, "Ler retorno", "Exibir retorno da remuneração com Base e Valor Devido": both CPFs with
                    // their receipts (the reply holds no S5002 total)
                    System.Data.DataTable ret = null;
                    using (frmESocial tela = abreTela())
                    using (Atendente r = new Atendente())
                    {
                        // Chooses option 4 in frmOpcoes4, then takes the DataTable behind the
                        // frmExbRelFunc grid and cancels it. Any other form is left to the default
                        // handling through a false result.
                        r.Trata = f =>
                        {
                            if (f is frmOpcoes4) { ((frmOpcoes4)f).rbOpcao_4.Checked = true; f.DialogResult = DialogResult.OK; return true; }
                            if (!f.Name.Equals("frmExbRelFunc")) return false;
                            ret = (System.Data.DataTable)((DataGridView)Atendente.todos(f).First(c => c is DataGridView)).DataSource;
                            f.DialogResult = DialogResult.Cancel;
                            return true;
                        };
                        ((TabControl)tela.Controls.Find("tabControl1", true)[0]).SelectedTab = (TabPage)tela.Controls.Find("tabMonitor", true)[0];
                        DataGridView enviados = (DataGridView)tela.Controls.Find("listEnviados", true)[0];
                        foreach (DataGridViewRow lin in enviados.Rows)
                            if (lin.Cells["TABEL_ESOCI"].Value.ToString().Equals("S-1210")) enviados.CurrentCell = lin.Cells["TABEL_ESOCI"];
                        Dialogos.Chama(tela, "btnLerRetorn_Click", null, EventArgs.Empty);
                    }
                    // ret stays null when frmExbRelFunc never opened, so this line then throws
                    // instead of counting rows.
                    Assert.Equal(2, ret.Rows.Count);
                    foreach (System.Data.DataRow lin in ret.Rows)
                        Assert.StartsWith("1.1.", lin["RECIBO"].ToString());

                    // fifteen months reopened (01/2021 to 03/2022) and not sent yet: one S-1298 row each, in the months' order
                    for (int m = 0; m < 15; m++)
                        utils.execParam("insert into REABRE_FOLHA (CODIG_INSTI, MES_REABR, TIPO_REABR, ORDEM_REABR) values ('1', @p0, '1', 1)", (2021 + m / 12) * 100 + m % 12 + 1);
                    using (frmESocial tela = abreTela())
                    {
                        string[] reab = ((DataGridView)tela.Controls.Find("listTbl", true)[0]).Rows.Cast<DataGridViewRow>()
                            .Where(l => l.Cells["CODIGO"].Value.ToString().Equals("S-1298")).Select(l => l.Cells["DESCRICAO"].Value.ToString()).ToArray();
                        Assert.Equal(15, reab.Length);
                        for (int m = 0; m < 15; m++)
                            Assert.EndsWith(" - " + (m % 12 + 1).ToString("00") + "/" + (2021 + m / 12), reab[m]);
                    }
                }
                finally
                {
                    File.Delete(exe);
                    Environment.SetEnvironmentVariable("MONO_PATH", null);
                    if (Directory.Exists(dir)) Directory.Delete(dir, true);
                    infoBD.Conn.Close();
                }
            }
        }
    }
}
