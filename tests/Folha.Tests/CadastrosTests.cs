/*
 * Exercises the register screens against a real Firebird base through their own windows. Each test
 * takes BaseFirebird.Trava, calls conecta to join the shared base, and drives a form by Show,
 * DoEvents, Novo, field texts and salvar. It then reads the rows back with SQL through valor and
 * closes the connection in finally. Respostas handles modal windows: a WinForms timer polls the
 * open forms, fills the expected dialog type and answers every other box, collecting their texts
 * in Mensagens for the asserts. cadastra and salvaELe wrap the Novo/Salvar cycle. The base is made
 * once and reused, so rows persist across tests, and each test saves its own descriptions.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;
using Xunit;
using static Folha.Tests.Uteis;

namespace Folha.Tests
{
    /// <summary>The register screens (menu Cadastro, Arquivo > Usuários), each through its own Novo/Salvar path.</summary>
    /// <summary>Answers message boxes as Dialogos does, and hands a modal form of a given type to its handler (a user filling it).</summary>
    public sealed class Respostas : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks on the UI thread only while messages are pumped, such as inside a
        /// modal box's own loop or during DoEvents. That is why boxes shown during a save get
        /// answered at all.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 100 };
        /// <summary>
        /// Grows by one line per answered box, plus the name and text of each control of boxes
        /// without msgbox_text. Tests assert on its contents, so it is never cleared.
        /// </summary>
        public string Mensagens = "";
        /// <summary>A box whose text starts with this is answered Yes.</summary>
        public string Sim;

        /// <summary>
        /// The timer starts here and keeps answering until Dispose, so the using block must span
        /// every action that may open a modal window.
        /// </summary>
        public Respostas(Type tipo, Action<Form> preenche)
        {
            // Holds the instances of tipo already handed to preenche, so a form still open on
            // later ticks is not filled twice. A new instance of the same type, such as a second
            // frmCadInss, is still handled.
            var feitos = new System.Collections.Generic.HashSet<Form>();
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Only visible modal forms are looked at; the main window and modeless
                    // register screens are skipped.
                    if (!f.Modal || !f.Visible || feitos.Contains(f)) continue;
                    if (f.GetType() == tipo)
                    {
                        // filled from the form's own loop, so that the next ticks answer the boxes its save shows
                        feitos.Add(f);
                        // DialogResult is set after preenche returns, which closes the dialog even
                        // when its save failed, as in the invalid-date case.
                        f.BeginInvoke((Action)(() => { preenche(f); f.DialogResult = DialogResult.OK; }));
                    }
                    else
                    {
                        // The private msgbox_text field is read by reflection; forms lacking it
                        // are logged by caption and by every nested control instead.
                        var texto = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        Mensagens += (texto != null ? texto.GetValue(f) : f.Text) + "\n";
                        if (texto == null) foreach (var c in todos(f)) Mensagens += "  " + c.Name + ": " + c.Text + "\n";
                        // Yes is given only when Sim is set and the box has msgbox_text starting
                        // with it; the && order means GetValue is not called on forms without the
                        // field. Everything else gets OK.
                        f.DialogResult = Sim != null && texto != null && texto.GetValue(f).ToString().StartsWith(Sim) ? DialogResult.Yes : DialogResult.OK;
                    }
                    // At most one modal form is handled per tick, so nested boxes are answered one
                    // by one, 100 ms apart.
                    break;
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Depth-first walk yielding every descendant control, each parent before its children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> todos(Control p)
        {
            foreach (Control c in p.Controls) { yield return c; foreach (var d in todos(c)) yield return d; }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    public class CadastrosTests
    {
        /// <summary>
        /// Path of the base built on the first call to conecta; later calls reconnect to it instead
        /// of creating another.
        /// </summary>
        private static string baseCad;

        /// <summary>A base made once by the program's own new-base path (atuaBD, execTblInic), joined to infoBD,
        /// with the logged-in user of the highest level and the main window the register screens refer to.</summary>
        private static void conecta()
        {
            // pt-BR makes decimal commas such as "1500,50" and "14,00" parse and print as the
            // screens expect.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            if (baseCad == null)
            {
                // First run only: creates the base, then fills it with the program's update and
                // initial tables while Dialogos answers any box those steps show.
                string path = BaseFirebird.NovaBase();
                BaseFirebird.Conecta(path);
                using (new Dialogos())
                {
                    string opc = "";
                    infoBD.atuaBD(0, new Configuracao().ExecBco);
                    // The copy runs before execTblInic, putting TblIniciais.xml from the test
                    // output folder under Application.StartupPath; overwrite is on so a stale copy
                    // is replaced.
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TblIniciais.xml"), Path.Combine(Application.StartupPath, "TblIniciais.xml"), true);
                    infoBD.execTblInic(ref opc);
                }
                baseCad = path;
            }
            else
                BaseFirebird.Conecta(baseCad);
            // Set on every call, since the connection object can change with each Conecta.
            infoBD.ObjConexao.NivUsuar = 6;
            frmPrincipal.BloqAltUs = false;
            // The main window is created once and kept for the whole run; only its caches are
            // reset below.
            if (infoBD.frmPrin == null)
                infoBD.frmPrin = new frmPrincipal();
            // the main window's lookup caches (CARGO... read by Cargo.getCargo), left by an earlier test's payroll
            // processing on another base, would hide the cargo made here ("Registro não Encontrado", 'Cargo' sem valor)
            infoBD.frmPrin.DSMemor2 = null;
            infoBD.frmPrin.RPMSimpDS = null;
            // Institution data is reloaded for the base now connected. An empty CNPJ then replaces
            // a null one, so later code sees a string.
            frmPrincipal.carrDadInsti("");
            if (Empresa.Cnpj == null)
                Empresa.Cnpj = Empresa.CnpjPrinc = "";
        }

        /// <summary>Novo, the description and what preenche fills, Salvar; the key saved.</summary>
        private static string cadastra(frmCadastro frm, string descr, Action<frmCadastro> preenche = null)
        {
            // The form is disposed on return, so the key is read before leaving the block.
            using (frm)
            {
                frm.Show();
                // DoEvents lets the form's Load and pending messages run before Novo is pressed.
                Application.DoEvents();
                frm.BtnNovoClick(null, null);
                frm.cpoDescr.Text = descr;
                if (preenche != null)
                    preenche(frm);
                salvar(frm);
                // The key is the first field of the form's object after salvar, for example the
                // new code given to the record.
                return frm.Objeto.Campos[0].Value.ToString();
            }
        }

        [Fact]
        public void Instituicao_SalvaComOFocoNoBotao_RecusaCnpjInvalido_DadosDaInstituicaoSeguem()
        {
            // All tests share one connection and one main window, so each runs wholly under this
            // lock.
            lock (BaseFirebird.Trava)
            {
                conecta();
                // Cleared so the final assert proves the saved institution, not a previous test,
                // set Empresa.Cnpj.
                Empresa.Cnpj = "";
                try
                {
                    using (var dlg = new Dialogos())
                    using (frmInsti frm = new frmInsti(null))
                    {
                        frm.Show();
                        Application.DoEvents();
                        frm.BtnNovoClick(null, null);
                        texto(frm, "edtNome", "PREFEITURA MUNICIPAL DE TESTE");
                        // Check digits of 11222333000181 trace as: weights 5,4,3,2,9,8,7,6,5,4,3,2
                        // give 102, 102 mod 11 = 3, 11−3 = 8; the second pass gives 120, remainder
                        // 10, digit 1. Ending in 82 fails the last digit.
                        texto(frm, "edtCNPJ", "11222333000182");
                        texto(frm, "edtFone", "7133334444");
                        texto(frm, "edtCodMunic", "2927408");
                        salvar(frm);
                        Assert.Contains("CNPJ inválido", dlg.Mensagens);
                        Assert.Null(valor("select NOMES_INSTI from INSTITUICAO"));

                        // The same form is still in Novo state, so correcting one field and saving
                        // again must insert the row.
                        texto(frm, "edtCNPJ", "11222333000181");
                        salvar(frm);
                        Assert.Equal("PREFEITURA MUNICIPAL DE TESTE", valor("select NOMES_INSTI from INSTITUICAO where CNPJ_INSTI = '11222333000181'"));
                        Assert.Equal("11222333000181", Empresa.Cnpj);
                    }
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        [Fact]
        public void Unidades_UGEUOComSiglaLotacaoEFundeb_UOSemUGNaoSalva()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                try
                {
                    using (var dlg = new Dialogos())
                    {
                        using (frmUnidGestor frm = new frmUnidGestor(null))
                        {
                            frm.Show();
                            Application.DoEvents();
                            frm.BtnNovoClick(null, null);
                            texto(frm, "edtDescricao", "UG DE TESTE");
                            texto(frm, "edtCnpj", "11222333000181");
                            salvar(frm);
                        }
                        // The UG key is read from the table rather than the form, since the form
                        // is already disposed.
                        string ug = valor("select CODIG_UNGES from UN_GESTORA where DESCR_UNGES = 'UG DE TESTE'");
                        Assert.NotNull(ug);
                        using (frmUnidControl frm = new frmUnidControl(null))
                        {
                            frm.Show();
                            Application.DoEvents();
                            frm.BtnNovoClick(null, null);
                            frm.cpoDescr.Text = "UC DE TESTE";
                            salvar(frm);
                        }
                        using (frmLotacao frm = new frmLotacao(null))
                        {
                            frm.Show();
                            Application.DoEvents();
                            frm.BtnNovoClick(null, null);
                            frm.cpoDescr.Text = "LOTACAO DE TESTE";
                            salvar(frm);
                        }
                        string lot = valor("select CODIG_LOTAC from LOTACAO where DESCR_LOTAC = 'LOTACAO DE TESTE'");
                        using (frmUnidOrcam frm = new frmUnidOrcam(null))
                        {
                            frm.Show();
                            Application.DoEvents();
                            frm.BtnNovoClick(null, null);
                            texto(frm, "edtDescricao", "UO DE TESTE");
                            texto(frm, "edtSigla", "UOT");
                            texto(frm, "edtLotacao", lot);
                            // A checked FUNDEB box is expected to be stored as 1 in FUNDE_SECRE,
                            // as the final assert shows.
                            frm.chBxFundeb.Checked = true;
                            salvar(frm);
                            // The first save is refused for the empty UG field even though sigla,
                            // lotação and FUNDEB are filled, and no SECRETARIA row exists yet.
                            Assert.Contains("'Unid. Gestora' está sem valor", dlg.Mensagens);
                            Assert.Null(valor("select CODIG_SECRE from SECRETARIA where DESCR_SECRE = 'UO DE TESTE'"));
                            // UG and UC are filled into the still-open form, and a second salvar
                            // stores it.
                            texto(frm, "edtUnidGest", ug);
                            texto(frm, "edtUnidContr", valor("select CODIG_CONTR from UNID_CONTROLE where DESCR_CONTR = 'UC DE TESTE'"));
                            salvar(frm);
                        }
                        // The four columns are joined with | so one value checks sigla, lotação,
                        // FUNDEB flag and UG together, e.g. "UOT|<lot>|1|<ug>".
                        Assert.Equal("UOT|" + lot + "|1|" + ug, valor("select SIGLA_SECRE || '|' || LOTAC_SECRE || '|' || FUNDE_SECRE || '|' || GESTO_SECRE from SECRETARIA where DESCR_SECRE = 'UO DE TESTE'"));
                    }
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        [Fact]
        public void Servidor_NovoSalvaComOsCamposDoESocialEOVinculo_CpfInvalidoNaoSalva()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                try
                {
                    // The UG and UC are registered while the UO form is open: cadastra shows,
                    // saves and disposes each nested form, and its key goes into the UO fields
                    // before the UO's salvar.
                    string uo = cadastra(new frmUnidOrcam(null), "UO DO SERVIDOR", f =>
                    {
                        ((frmUnidOrcam)f).edtUnidGest.Text = cadastra(new frmUnidGestor(null), "UG DO SERVIDOR");
                        ((frmUnidOrcam)f).edtUnidContr.Text = cadastra(new frmUnidControl(null), "UC DO SERVIDOR");
                    });
                    string setor = cadastra(new frmSetor(), "EFETIVO"), secao = cadastra(new frmSecao(null), "SECAO DO SERVIDOR");
                    string cargo = cadastra(new frmCargo(null), "AGENTE ADMINISTRATIVO");
                    // after the first save the bond opens (frmServiVincul): the user fills it and saves;
                    // each of its labels and check boxes shows its whole text (the forms' Tahoma) and none lies on another
                    string cortados = null;
                    // This Respostas covers both the bond dialog and every message box shown while
                    // frmServi saves, including the invalid CPF box and the Vínculos prompt.
                    using (var dlg = new Respostas(typeof(frmServiVincul), f =>
                    {
                        frmServiVincul fv = (frmServiVincul)f;
                        // Left null until the bond dialog is actually filled; Assert.Equal("",
                        // cortados) then also fails when the dialog never opened.
                        cortados = "";
                        foreach (Control c in fv.panel1.Controls)
                        {
                            if (!(c is Label || c is CheckBox)) continue;
                            // A fresh autosized control of the same kind, font and text measures
                            // the width the text needs; the check box keeps its box in that width.
                            Control m = c is CheckBox ? (Control)new CheckBox() : new Label();
                            m.Font = c.Font; m.Text = c.Text; m.AutoSize = true;
                            // Example: a label 80 pixels wide whose text needs 95 is listed by
                            // name as cut off.
                            if (m.PreferredSize.Width > c.Width) cortados += c.Name + " ";
                            // Overlaps are checked pairwise among labels and check boxes, so an
                            // overlapping pair appears twice, once from each side.
                            foreach (Control o in fv.panel1.Controls)
                                if ((o is Label || o is CheckBox) && o != c && o.Bounds.IntersectsWith(c.Bounds)) cortados += c.Name + "/" + o.Name + " ";
                        }
                        texto(fv, "edtSecretaria", uo);
                        texto(fv, "edtSetor", setor);
                        texto(fv, "edtSecao", secao);
                        texto(fv, "edtCargo", cargo);
                        texto(fv, "edtFuncao", cargo);
                        texto(fv, "edtAdmissao", "01032014");
                        texto(fv, "edtPosse", "01032014");
                        salvar(fv);
                    }))
                    using (frmServi frm = new frmServi("", 0, ""))
                    {
                        frm.Show();
                        Application.DoEvents();
                        // PerformClick goes through the button itself, unlike the BtnNovoClick
                        // calls on the other screens.
                        frm.btnNovo.PerformClick();
                        texto(frm, "edtNome", "JOSE DA SILVA");
                        // Check digits of 52998224726: weights 10 down to 2 give 295, remainder 9,
                        // 11−9 = 2; weights 11 down to 2 give 347, remainder 6, 11−6 = 5. A
                        // trailing 6 fails, the 725 used later passes.
                        texto(frm, "edtCPF", "52998224726");
                        texto(frm, "edtNasc_Data", "15031980");
                        texto(frm, "edtMae", "MARIA DA SILVA");
                        texto(frm, "edtCodEstCivil", "1");
                        texto(frm, "edtCodRaca", "2");
                        texto(frm, "edtCodInstruc", "7");
                        texto(frm, "edtCodCidNasc", "2927408");
                        texto(frm, "edtEnd_Rua", "RUA A");
                        texto(frm, "edtEnd_Bairro", "CENTRO");
                        texto(frm, "edtEnd_CEP", "40000000");
                        texto(frm, "edtCodCidEnd", "2927408");
                        texto(frm, "edtEnd_Estado", "BA");
                        ((RadioButton)frm.Controls.Find("rbSexo_Masc", true)[0]).Checked = true;
                        salvar(frm);
                        Assert.Contains("CPF Inválido", dlg.Mensagens);
                        Assert.Null(valor("select NOMES_SERVI from SERVIDOR where NOMES_SERVI = 'JOSE DA SILVA'"));
                        // Setting Sim before selecting the tab makes Respostas answer that prompt
                        // Yes, which saves the servant and opens frmServiVincul.
                        texto(frm, "edtCPF", "52998224725");
                        // the Vínculos tab hides Salvar and asks to save first: Sim saves and opens the bond
                        dlg.Sim = "Os dados iniciais ainda não foram salvos";
                        TabControl abas = (TabControl)frm.Controls.Find("tabControlServ", true)[0];
                        // Selecting the tab runs the whole chain synchronously: prompt, save, bond
                        // dialog filled and saved by Respostas, before the next line.
                        abas.SelectedTab = (TabPage)abas.Controls["tbVincEmpreg"];
                        string lido = valor("select S.NOMES_SERVI || '|' || SV.CODIG_EMPRE || '|' || SV.CODIG_CARGO" +
                            " from SERVIDOR S join SERVI_VINCU SV on SV.CODIG_SERVI = S.CODIG_SERVI where S.CPF_SERVI = '52998224725'");
                        // Mensagens is attached to the failure text, so any box shown during the
                        // chain is visible when the join returns nothing.
                        Assert.True(("JOSE DA SILVA|" + uo + "|" + cargo).Equals(lido), lido + "\n" + dlg.Mensagens);
                        Assert.Equal("", cortados);
                        // Imprimir vínculos: the summary handed to FolAux.dll goes to the printer port (portaImp, LPT1)
                        folAux();
                        // LPT1 is a relative path, deleted first so the assert below only sees
                        // what this print wrote.
                        File.Delete("LPT1");
                        Dialogos.Chama(frm, "btnImpVinc_Click", null, EventArgs.Empty);
                        Assert.Contains("DESCR_SERVI=JOSE DA SILVA|CPF_SERVI=", File.ReadAllText("LPT1"));
                        // The printer file and the two summary files left under StartupPath are
                        // removed so later runs start without them.
                        foreach (string a in new[] { "LPT1", Path.Combine(Application.StartupPath, "relVinc.txt"), Path.Combine(Application.StartupPath, "relAfast.txt") })
                            File.Delete(a);
                    }
                    // the saved bond opened again (Acesso ao Vínculo) shows the names of its codes
                    ServiVincul sv = new ServiVincul();
                    // The bond is looked up by the servant's CPF, and setVlrObjChave is called
                    // before the form is built on it.
                    sv.CodVincul.Value = valor("select SV.CODIG_VINCU from SERVI_VINCU SV join SERVIDOR S on S.CODIG_SERVI = SV.CODIG_SERVI where S.CPF_SERVI = '52998224725'");
                    sv.setVlrObjChave();
                    // Opened outside Respostas: no modal box is expected while the saved bond is
                    // only loaded and shown.
                    using (frmServiVincul fv = new frmServiVincul(sv, 0, DateTime.Today, 0))
                    {
                        fv.Show();
                        Application.DoEvents();
                        Assert.Equal("AGENTE ADMINISTRATIVO", fv.edtDescCargo.Text);
                    }
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        /// <summary>Novo, description, Salvar on a register; the row read back by its key and description.</summary>
        private static void salvaELe(frmCadastro frm, string descr, Action<frmCadastro> preenche = null)
        {
            // Table and key names are read before cadastra, because cadastra disposes the form.
            string tab = frm.Objeto.Campos[0].NomTable, chave = frm.Objeto.Campos[0].NomField;
            string cpo = "";
            string cod = cadastra(frm, descr, f =>
            {
                // The description column comes from the description control's DataField, read
                // while the form is still alive inside preenche.
                cpo = ((Componentes.SYRELIN.Bases.Controle.JalvoTix)f.cpoDescr).DataField.NomField;
                if (preenche != null)
                    preenche(f);
            });
            // The description is read back by the key cadastra returned, so a row saved under
            // another key or column fails the assert.
            Assert.Equal(descr, valor("select " + cpo + " from " + tab + " where " + chave + " = '" + cod + "'"));
        }

        [Fact]
        public void CadastrosSimples_VinculoCargoNivelHistoricoEspecialidadeAvaliacaoModalidadeProjeto_SalvamPeloSalvar()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                try
                {
                    using (var dlg = new Dialogos())
                    {
                        salvaELe(new frmSetor(), "CONTRATADO");
                        salvaELe(new frmCargo(null), "PROFESSOR");
                        // The form constructor takes 0 and gets its value field filled in pt-BR
                        // format before salvar.
                        salvaELe(new frmNivel(0), "NIVEL I", f => texto(f, "edtValorNivel", "1500,50"));
                        // The stored number comes back without the trailing zero: 1500,50 is read
                        // as 1500,5.
                        Assert.Equal("1500,5", valor("select VALOR_NIVEL from NIVEL where DESCR_NIVEL = 'NIVEL I'"));
                        salvaELe(new frmHistorico(), "PAGAMENTO DE DIARIAS");
                        salvaELe(new frmEspecialidade(), "MESTRADO");
                        salvaELe(new frmTpAval(), "DESEMPENHO ANUAL");
                        salvaELe(new frmModTrabalho(), "TELETRABALHO");
                        salvaELe(new frmCadProjAtiv(null), "MANUTENCAO DA EDUCACAO", f => texto(f, "edtCodigo", "2001"));
                        // An empty log proves none of the eight saves showed any box.
                        Assert.Equal("", dlg.Mensagens);
                    }
                    // Localizar on the salary levels: the search window lists the level saved, which the form loads
                    using (frmNivel frm = new frmNivel(0))
                    {
                        frm.Show();
                        Application.DoEvents();
                        // localizar returns the messages it gathered, used as the failure text if
                        // the form did not load the level.
                        string msgs = CadastrosServidorTests.localizar(frm, "DESCR_NIVEL", "NIVEL I");
                        Assert.True("NIVEL I".Equals(frm.cpoDescr.Text) && frm.btnFechar.Enabled, msgs);
                    }
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        [Fact]
        public void TabelasDeAliquotas_FaixasNovasDoINSSEDoIRRFLidasPelaFolha_DataInvalidaNaoSalva()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                try
                {
                    string inicio = "";
                    using (var dlg = new Respostas(typeof(frmCadInss), f =>
                    {
                        // inicio is captured by reference, so each click fills whatever value the
                        // test set just before it.
                        texto(f, "edtInicio", inicio);
                        texto(f, "edtLimite", "9000,00");
                        texto(f, "edtPercent", "14,00");
                        salvar((frmCadastro)f);
                    }))
                    using (frmInss frm = new frmInss())
                    {
                        frm.Show();
                        Application.DoEvents();
                        // 31/02/2030 does not exist, so the save inside frmCadInss is refused and
                        // the dialog is still closed with OK by Respostas.
                        inicio = "31022030";
                        Dialogos.Chama(frm, "btnNovFx_Click", null, EventArgs.Empty);
                        Assert.Contains("Data Inválida", dlg.Mensagens);
                        // No band starting after 2029 exists yet, so the refused date wrote
                        // nothing.
                        Assert.Null(valor("select LIMIT_INSS from INSS where INICI_INSS > '2029-12-31'"));
                        inicio = "01012030";
                        Dialogos.Chama(frm, "btnNovFx_Click", null, EventArgs.Empty);
                    }
                    // Bands in force on 1 Feb 2030 are read through the payroll's own class; the
                    // new 9000 limit must be the last one.
                    Inss[] fxs = new Inss().getFxsINSS(new DateTime(2030, 2, 1));
                    Assert.Equal(9000.0, Convert.ToDouble(fxs[fxs.Length - 1].Limite.Value));

                    // A new Respostas for the IRRF dialog; the INSS one was disposed, so its timer
                    // no longer answers.
                    using (var dlg = new Respostas(typeof(frmCadIrrf), f =>
                    {
                        texto(f, "edtInicio", "01012030");
                        texto(f, "edtLimite", "99999,99");
                        texto(f, "edtPercent", "27,50");
                        texto(f, "edtDeducao", "900,00");
                        salvar((frmCadastro)f);
                    }))
                    using (frmIrrf frm = new frmIrrf())
                    {
                        frm.Show();
                        Application.DoEvents();
                        Dialogos.Chama(frm, "btnNovFx_Click", null, EventArgs.Empty);
                    }
                    // The last IRRF band in force on 1 Feb 2030 must carry the 27,50 percentage
                    // just saved.
                    Irrf[] fxsIr = new Irrf().getFxsIRRF(new DateTime(2030, 2, 1));
                    Assert.Equal(27.5, Convert.ToDouble(fxsIr[fxsIr.Length - 1].Percent.Value));
                }
                finally { infoBD.Conn.Close(); }
            }
        }
    }
}
