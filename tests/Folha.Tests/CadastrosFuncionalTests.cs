/*
 * Drives the per-employee register forms as a user would, from each form's own buttons. Every test
 * holds BaseFirebird.Trava for its whole body, reopens the payroll base and works on the first
 * seeded bond, BaseComFolha.Matric[0]. Each step runs inside responde. responde starts a UI timer
 * before the action, so the modal windows that block the action are filled or answered on later
 * ticks, and their texts are collected in order. After each step the tables are read back through
 * valor, and the collected texts are compared with the exact messages expected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;
using Xunit;
using static Folha.Tests.Uteis;

namespace Folha.Tests
{
    /// <summary>The registers kept per employee (specialties, qualifications, penalties, certificates, evaluations,
    /// occupational health, work modalities), document scanning and the users, each from the form its menu item opens.</summary>
    public class CadastrosFuncionalTests
    {
        /// <summary>
        /// Runs acao answering the modal windows it opens as a user: a form of a type in forms is filled by its
        /// action (in the form's own loop, so the boxes its save shows are answered too) and closed; a question
        /// gets Yes; other boxes OK. Returns the texts of the boxes.
        /// </summary>
        private static string responde(Action acao, params (Type tipo, Action<Form> preenche)[] forms)
        {
            // Each box adds its text plus a newline, so two boxes give "A\nB\n" and none gives the
            // empty string, which is what the tests compare against.
            string msgs = "";
            // A modal form stays in OpenForms for a few ticks after it is answered; without this
            // set the same form would be answered or filled again on the next tick.
            var feitos = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread, so its Tick runs only while a modal loop or
            // DoEvents pumps messages, which is exactly while acao is blocked in a dialog.
            // Disposing it stops the ticks before the next responde starts its own timer.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // OpenForms also holds the non-modal list forms, so only modal, visible forms
                    // not yet handled are touched.
                    foreach (Form f in Application.OpenForms)
                    {
                        if (!f.Modal || !f.Visible || feitos.Contains(f)) continue;
                        feitos.Add(f);
                        // The first matching type wins; a modal form of a type not listed falls
                        // through and is treated as a box.
                        foreach (var p in forms)
                            if (p.tipo == f.GetType())
                            {
                                // The fill is deferred with BeginInvoke so it runs in the form's
                                // own modal loop. Boxes its Salvar shows are then answered by
                                // later ticks of this same timer. A form left open with no
                                // DialogResult is closed afterwards so acao can return.
                                f.BeginInvoke((Action)(() => { p.preenche(f); if (f.Visible && f.DialogResult == DialogResult.None) f.Close(); }));
                                // Only one form is handled per tick; the next tick picks up any
                                // form that opened meanwhile.
                                return;
                            }
                        // The program's message boxes are recognised by their private msgbox_text
                        // and msgbox_buttons fields; any other modal form is recorded by its
                        // caption.
                        FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        FieldInfo botoes = f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance);
                        msgs += (texto != null ? texto.GetValue(f) : f.Text) + "\n";
                        // A button set whose name starts with YesNo gets Yes, so confirmations
                        // such as deletions go ahead; every other box gets OK. Setting
                        // DialogResult ends the modal loop.
                        f.DialogResult = botoes != null && botoes.GetValue(f).ToString().StartsWith("YesNo") ? DialogResult.Yes : DialogResult.OK;
                        return;
                    }
                };
                timer.Start();
                acao();
                // Pumps once more after acao returns, so a fill or tick still queued runs before
                // the timer is disposed.
                Application.DoEvents();
            }
            return msgs;
        }

        /// <summary>
        /// Returns the first cell of the first row, trimmed, or null when the query returns no row.
        /// Tests therefore assert null to mean "no such row". A NULL cell gives an empty string,
        /// not null.
        /// </summary>
        private static string valor(string sql, params object[] p)
        {
            DataTable t = utils.getTblParam(sql, p);
            return t.Rows.Count == 0 ? null : t.Rows[0][0].ToString().Trim();
        }

        /// <summary>An employee's list form shown with the bond typed in its registration field (the field left).</summary>
        private static T abreLista<T>(T frm, string matricula) where T : Form
        {
            // Show plus DoEvents lets the form's load handlers run before any field is typed.
            frm.Show();
            Application.DoEvents();
            if (matricula != null)
            {
                // Setting the text fires no Leave, so the registration field's leave handler is
                // called directly after typing.
                texto(frm, "edtMatricula", matricula);
                clica(frm, "EdtMatriculaLeave");
            }
            return frm;
        }

        /// <summary>A button's handler (private in the form or in the class it derives from) called as its click.</summary>
        private static void clica(object frm, string metodo)
        {
            // GetMethod does not return private methods declared in a base class, so each type up
            // the chain is searched with DeclaredOnly. The first match is invoked with a null
            // sender and EventArgs.Empty.
            for (Type t = frm.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null) { m.Invoke(frm, new object[] { null, EventArgs.Empty }); return; }
            }
            // Reached only when no type in the chain declares the handler, so a renamed handler
            // fails the test at once.
            throw new MissingMethodException(metodo);
        }

        private static DataGridView grade(Form frm, string nome)
        {
            // Searches nested containers; a missing control throws IndexOutOfRangeException from
            // the empty result.
            return (DataGridView)frm.Controls.Find(nome, true)[0];
        }

        /// <summary>
        /// Novo and Alterar of an employee's list form, each through the register form its button opens (tipo),
        /// filled by novo and then by altera; the messages shown.
        /// </summary>
        private static string ciclo(Form lista, Type tipo, Action<Form> novo, Action<Form> altera)
        {
            // Two separate responde calls: the Novo dialog is fully closed before Alterar is
            // clicked, and Alterar edits the row Novo created. The messages are joined in that
            // order.
            return responde(() => clica(lista, "BtnNovoClick"), (tipo, novo)) + responde(() => clica(lista, "BtnAlterarClick"), (tipo, altera));
        }

        private static string exclui(Form lista)
        {
            // No forms are listed, so the deletion confirmation is answered Yes by responde.
            return responde(() => clica(lista, "BtnExcluirClick"));
        }

        /// <summary>A harmless mistake first (a field emptied: Salvar gives the code's message), then the field filled and saved.</summary>
        private static void erraDepoisSalva(Form f, string campo, string valorCerto)
        {
            // The field is emptied and saved first, so the refusal message comes before the real
            // save. The tests' expected strings start with that message, so the order matters.
            texto(f, campo, "");
            salvar(f);
            texto(f, campo, valorCerto);
            salvar(f);
        }

        /// <summary>The bond chosen in the employee search (frmConsulta) that the lists open for a new row.</summary>
        private static Action<Form> escolhe(string vinc)
        {
            return f =>
            {
                // posDGV selects the row whose CODIG_VINCU is the bond; Ok then returns it to the
                // list form that opened the search.
                utils.posDGV(grade(f, "listaCons"), "CODIG_VINCU", vinc);
                clica(f, "btnOk_Click");
            };
        }

        [Fact]
        public void Especialidades_E_Qualificacoes_DoServidor()
        {
            // All tests share one Firebird base and the static infoBD connection state, so the
            // whole test runs under the lock.
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                string vinc = BaseComFolha.Matric[0];
                Especialidade esp = new Especialidade();
                // The specialty is inserted directly, with a key from getSequencial, so the
                // register form can refer to it by that code.
                esp.Chave.Value = infoBD.getSequencial(esp.Chave);
                esp.Nome.Value = "PEDAGOGIA";
                Assert.True(esp.inserir());
                string msgs;
                using (frmFuncEsp frm = abreLista(new frmFuncEsp(), vinc))
                {
                    // The specialty button opens frmCadEspec, where only the code is typed and
                    // saved. No message is expected from this save.
                    msgs = responde(() => clica(frm, "BtnNovEspecClick"),
                        (typeof(frmCadEspec), f => { texto(f, "edtCodEsp", esp.Chave.Value.ToString()); salvar(f); }));
                    Assert.Equal(esp.Chave.Value.ToString(), valor("select CODIG_ESPEC from FUNC_ESPEC where CODIG_VINCU = @p0", vinc));
                    // The list shows the name in column 1, which proves the list reloaded and
                    // resolved the saved code to its description.
                    Assert.Equal("PEDAGOGIA", grade(frm, "listEspec").Rows[0].Cells[1].Value.ToString().Trim());
                    msgs += responde(() => clica(frm, "BtnExcEspClick"));
                    Assert.Null(valor("select CODIG_ESPEC from FUNC_ESPEC where CODIG_VINCU = @p0", vinc));
                }
                // Exact equality: apart from the deletion confirmation, any box, such as an error
                // from the earlier save, would fail the test.
                Assert.Equal("Deseja mesmo excluir a Especialidade?\n", msgs);

                // capacitações/qualificações: the person's courses (a missing start date refused)
                using (frmFuncQualif frm = abreLista(new frmFuncQualif(0), vinc))
                {
                    // Novo fills course, workload and end date and leaves the start date empty
                    // first. Alterar adds only the institution, so the other values checked below
                    // come from Novo.
                    msgs = ciclo(frm, typeof(frmCadQualif),
                        f => { texto(f, "edtCurso", "GESTAO PUBLICA"); texto(f, "edtCH", "40"); texto(f, "edtFinal", "10/03/2014"); erraDepoisSalva(f, "edtInic", "01/03/2014"); },
                        f => { texto(f, "edtInstituicao", "ESCOLA DE GOVERNO"); salvar(f); });
                    // Firebird's || joins the columns into one string for a single comparison.
                    // QUALIFICACAO is joined through SERVI_VINCU because it is keyed by the person
                    // (SERVI_CURSO), not by the bond.
                    Assert.Equal("GESTAO PUBLICA|ESCOLA DE GOVERNO|40", valor("select DESCR_CURSO || '|' || INSTI_CURSO || '|' || CGHOR_CURSO from QUALIFICACAO Q join SERVI_VINCU SV on Q.SERVI_CURSO = SV.CODIG_SERVI where SV.CODIG_VINCU = @p0", vinc));
                    msgs += exclui(frm);
                    // count(*) always returns a row; "having count(*) > 0" removes it when the
                    // table is empty, so valor gives null.
                    Assert.Null(valor("select count(*) from QUALIFICACAO having count(*) > 0"));
                }
                // The expected texts, in order: the refusal for the missing start date, then the
                // deletion confirmation.
                Assert.Equal("Favor preencher a data inicial!!!\nDeseja mesmo excluir a Capacitação/Qualificação?\n", msgs);
            }
        }

        [Fact]
        public void Penalidades_E_Atestados()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                string vinc = BaseComFolha.Matric[0];
                string msgs, codPenal;
                // the penalty type: Novo with no description refused, Salvar, Localizar finds it, altered, Excluir at the end
                using (frmPenalidade cad = new frmPenalidade())
                {
                    cad.Show();
                    Application.DoEvents();
                    // The first Salvar after Novo has no description and is refused. The type has
                    // no preset key, so its code is read back by description.
                    msgs = responde(() => { cad.BtnNovoClick(null, null); salvar(cad); texto(cad, "edtDescricao", "ADVERTENCIA"); salvar(cad); });
                    codPenal = valor("select CODIG_PENAL from PENALIDADE where DESCR_PENAL = 'ADVERTENCIA'");
                    Assert.NotNull(codPenal);
                    // Novo clears the form, so the description checked after Localizar can only
                    // have come from the search.
                    cad.BtnNovoClick(null, null);
                    // A partial argument is typed; Pesquisar lists the matches and Ok loads the
                    // chosen penalty into cad.
                    msgs += responde(() => cad.BtnLocalizarClick(null, null), (typeof(frmConsulta), f =>
                    {
                        texto(f, "edtArgumento", "ADVERT");
                        clica(f, "btnPesquisar_Click");
                        clica(f, "btnOk_Click");
                    }));
                    Assert.Equal("ADVERTENCIA", cad.Controls.Find("edtDescricao", true)[0].Text);
                    texto(cad, "edtDescricao", "ADVERTENCIA ESCRITA");
                    // Saving a record loaded by Localizar updates it: the same code now holds the
                    // new description.
                    salvar(cad);
                    Assert.Equal("ADVERTENCIA ESCRITA", valor("select DESCR_PENAL from PENALIDADE where CODIG_PENAL = @p0", codPenal));

                    // the employee's penalty (a missing date refused)
                    using (frmFuncPenal frm = abreLista(new frmFuncPenal("", 0), vinc))
                    {
                        // The employee's penalty uses the type just created, and its date is left
                        // empty before the real save.
                        msgs += ciclo(frm, typeof(frmCadPenal),
                            f => { texto(f, "edtCodPenal", codPenal); texto(f, "edtCausa", "ATRASOS"); erraDepoisSalva(f, "edtData", "05/03/2014"); },
                            f => { texto(f, "edtAto", "PORTARIA 12"); salvar(f); });
                        // A Firebird DATE turns into year-month-day text when concatenated, hence
                        // the format of the expected string.
                        Assert.Equal(codPenal + "|2014-03-05|ATRASOS|PORTARIA 12", valor("select CODIG_PENAL || '|' || DATA_PENAL || '|' || CAUSA_PENAL || '|' || ATO_PENAL from FUNC_PENAL where CODIG_VINCU = @p0", vinc));
                        msgs += exclui(frm);
                        Assert.Null(valor("select CODIG_PENAL from FUNC_PENAL where CODIG_VINCU = @p0", vinc));
                    }
                    // The type is deleted only after the employee's penalty using it has been
                    // removed. Its confirmation text differs from the list's.
                    msgs += responde(() => clica(cad, "BtnExcluirClick"));
                    Assert.Null(valor("select CODIG_PENAL from PENALIDADE"));
                }
                // Four boxes, in order: the empty description, the missing penalty date, the
                // list's deletion confirmation, and the type's confirmation.
                Assert.Equal("O Campo \"Descrição\" não pode ficar em branco. Verifique...\nFavor preencher a data da penalidade!!!\n" +
                    "Deseja mesmo excluir a Penalidade?\nConfirma a Exclusão?\n", msgs);

                // medical certificates, typed in the list's grid (an end before the start refused)
                using (frmListAtest frm = abreLista(new frmListAtest("", 0), null))
                {
                    // With no registration typed, Novo asks for the bond through frmConsulta and
                    // appends a new row for it to the grid's table.
                    msgs = responde(() => clica(frm, "btnNovo_Click"), (typeof(frmConsulta), escolhe(vinc)));
                    DataTable t = (DataTable)grade(frm, "lista").DataSource;
                    // The new row is the last one; its columns are set on the DataRow, as editing
                    // the grid cells would set them.
                    DataRow r = t.Rows[t.Rows.Count - 1];
                    r["INICI_ATEST"] = new DateTime(2014, 3, 10);
                    // The end falls before the start, so Salvar refuses and no ATESTADO row is
                    // written.
                    r["FINAL_ATEST"] = new DateTime(2014, 3, 5);
                    r["CID_ATEST"] = "J11";
                    msgs += responde(() => clica(frm, "btnSalvar_Click"));
                    Assert.Null(valor("select CODIG_ATEST from ATESTADO"));
                    // Only the end is corrected on the same row, which is then saved again.
                    r["FINAL_ATEST"] = new DateTime(2014, 3, 15);
                    msgs += responde(() => clica(frm, "btnSalvar_Click"));
                    Assert.Equal(vinc + "|2014-03-15|J11", valor("select CODIG_VINCU || '|' || FINAL_ATEST || '|' || CID_ATEST from ATESTADO"));
                    // The DataSource is read again after the save rather than reusing t; row 0 is
                    // the only certificate.
                    t = (DataTable)grade(frm, "lista").DataSource;
                    t.Rows[0]["CID_ATEST"] = "J12";
                    msgs += responde(() => clica(frm, "btnSalvar_Click"));
                    Assert.Equal("J12", valor("select CID_ATEST from ATESTADO"));
                    msgs += responde(() => clica(frm, "btnExcluir_Click"));
                    Assert.Null(valor("select CODIG_ATEST from ATESTADO"));
                }
                // The refusal text carries the bond's registration, so the expected string is
                // built with vinc.
                Assert.Equal("Período do atestado inválido (matrícula " + vinc + ")!!!\nConfirma a Exclusão?\n", msgs);
            }
        }

        [Fact]
        public void Avaliacoes_E_ModalidadesDeTrabalho_DoServidor()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                string vinc = BaseComFolha.Matric[0];
                string msgs;
                // avaliações: evaluation of a type (a missing type refused)
                TipoAvaliacao tp = new TipoAvaliacao();
                tp.Chave.Value = infoBD.getSequencial(tp.Chave);
                tp.Nome.Value = "ESTAGIO PROBATORIO";
                // The evaluation type is inserted directly so its code can be typed in the
                // register form.
                Assert.True(tp.inserir());
                using (frmFuncAval frm = abreLista(new frmFuncAval(""), vinc))
                {
                    // Start and end are filled first, and the type code is left empty before the
                    // real save.
                    msgs = ciclo(frm, typeof(frmCadAval),
                        f => { texto(f, "edtInic", "01/01/2014"); texto(f, "edtFinal", "31/03/2014"); erraDepoisSalva(f, "edtCodTpAval", tp.Chave.Value.ToString()); },
                        f => { texto(f, "edtObs", "APROVADO"); salvar(f); });
                    Assert.Equal(tp.Chave.Value + "|2014-01-01|2014-03-31|APROVADO", valor("select TIPO_AVALI || '|' || DTINI_AVALI || '|' || DTFIM_AVALI || '|' || OBSER_AVALI from AVALIACAO where CODIG_VINCU = @p0", vinc));
                    msgs += exclui(frm);
                    Assert.Null(valor("select TIPO_AVALI from AVALIACAO where CODIG_VINCU = @p0", vinc));
                }
                // Only the first message, the refusal, is pinned; the boxes after it are not
                // compared.
                Assert.StartsWith("O Campo \"Descrição\" não pode ficar em branco. Verifique...\n", msgs);

                // modalidades de trabalho: the employee's work modality (an end before the start refused)
                ModTrabalho mt = new ModTrabalho();
                mt.Chave.Value = infoBD.getSequencial(mt.Chave);
                mt.Nome.Value = "TELETRABALHO";
                Assert.True(mt.inserir());
                using (frmFuncModTrab frm = abreLista(new frmFuncModTrab(""), vinc))
                {
                    // The mistake is a wrong value, not an empty field: the end is before the
                    // start, so erraDepoisSalva does not fit. It is corrected and saved again.
                    msgs = ciclo(frm, typeof(frmCadModTrab),
                        f => { texto(f, "edtCodModal", mt.Chave.Value.ToString()); texto(f, "edtInicModal", "01/02/2014"); texto(f, "edtFinalModal", "01/01/2014"); salvar(f); texto(f, "edtFinalModal", "28/02/2014"); salvar(f); },
                        f => { texto(f, "edtAto", "PORTARIA 3"); salvar(f); });
                    Assert.Equal(mt.Chave.Value + "|2014-02-01|2014-02-28|PORTARIA 3", valor("select CODIG_MODAL || '|' || INICI_MODAL || '|' || FINAL_MODAL || '|' || ATO_MODAL from FUNC_MODTRAB where CODIG_VINCU = @p0", vinc));
                    msgs += exclui(frm);
                    Assert.Null(valor("select CODIG_MODAL from FUNC_MODTRAB where CODIG_VINCU = @p0", vinc));
                }
                Assert.StartsWith("A data final não poderá ser menor que a inicial!!!\n", msgs);
            }
        }

        [Fact]
        public void SaudeOcupacional_Cat_Monitoramento_AgentesNocivos()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                string vinc = BaseComFolha.Matric[0];
                // Each case names a list form deriving from frmListCadObj, the table and date
                // column it writes, the date typed, and optionally a column to alter with its new
                // value. The last case has no alteration, so that step is skipped for it.
                var casos = new (frmListCadObj frm, string tabela, string coluna, object valor, string altera, object novo)[]
                {
                    (new frmListCat(""), "CAT", "DATA_CAT", new DateTime(2014, 3, 10), "OBSER_CAT", "QUEDA"),
                    (new frmListMonitSaude("1", ""), "MONIT_SAUDE", "DATA_ASO", new DateTime(2014, 2, 1), "MEDIC_EXAME", "DR SILVA"),
                    (new frmListCatAgNociv("", "1"), "CAT_AGNOCIV", "DATA_AGNOC", new DateTime(2014, 1, 2), null, null),
                };
                foreach (var c in casos)
                    using (frmListCadObj frm = abreLista(c.frm, null))
                    {
                        // The same flow as the certificates: Novo asks for the bond, and a new
                        // last row is appended to the grid's table.
                        string msgs = responde(() => clica(frm, "btnNovo_Click"), (typeof(frmConsulta), escolhe(vinc)));
                        DataTable t = (DataTable)grade(frm, "lista").DataSource;
                        t.Rows[t.Rows.Count - 1][c.coluna] = c.valor;
                        msgs += responde(() => clica(frm, "btnSalvar_Click"));
                        // The date is formatted year-month-day to match Firebird's text for a
                        // DATE. The select has no filter because the table holds only this row.
                        Assert.Equal(vinc + "|" + ((DateTime)c.valor).ToString("yyyy-MM-dd"), valor("select CODIG_VINCU || '|' || " + c.coluna + " from " + c.tabela));
                        if (c.altera != null)
                        {
                            ((DataTable)grade(frm, "lista").DataSource).Rows[0][c.altera] = c.novo;
                            msgs += responde(() => clica(frm, "btnSalvar_Click"));
                            // Equals compares the expected string with valor's trimmed text; the
                            // messages are shown if it fails.
                            Assert.True(c.novo.Equals(valor("select " + c.altera + " from " + c.tabela)), msgs);
                        }
                        msgs += responde(() => clica(frm, "btnExcluir_Click"));
                        Assert.Null(valor("select CODIG_VINCU from " + c.tabela));
                        // Per case, the only box expected is the deletion confirmation.
                        Assert.Equal("Confirma a Exclusão?\n", msgs);
                    }
            }
        }
    
        [Fact]
        public void DocumentosDigitalizados_ArquivoAnexado()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                string vinc = BaseComFolha.Matric[0];
                // the documents base named in CONF_EXTRAS (made by the setup with the users the code logs in as), its
                // COPIA_DOCTO table made from the class the code saves through
                utils.setCfgExtra("PATH_DIGIT_GDB", -1, "/var/lib/firebird/ci/DIGITAL.GDB");
                // Cleared so conecDigit connects through the documents base just set in
                // CONF_EXTRAS, not through an earlier connection. The finally below clears it
                // again.
                infoBD.ObjConeDig = null;
                try
                {
                    // The documents connection must open before COPIA_DOCTO can be created from
                    // the CopiaDocto class.
                    Assert.True(CopiaDocto.conecDigit());
                    using (new Dialogos())
                        infoBD.criTblAutom(new SYRELINClassBD[] { new CopiaDocto() });
                    // the file a user attaches stands in for the scanner's
                    string pdf = BaseFirebird.Temporario("rg_", ".pdf");
                    // A tiny file with a PDF header is enough; its bytes are later compared with
                    // the stored blob.
                    System.IO.File.WriteAllBytes(pdf, System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 documento"));
                    // PATH_SCANTO is emptied so Novo asks for the scanner program through
                    // frmConfScan, as on first use. The value stored by that form is asserted
                    // afterwards.
                    utils.setVlrConfig(Application.StartupPath, "PATH_SCANTO", "", false);
                    // Types the file path and uses the save-from-file button instead of scanning.
                    Action<Form> anexa = f => { texto(f, "edtArquivo", pdf); clica(f, "btnSalvDirect_Click"); };
                    // the scanner program asked for once (frmConfScan), as on the first use
                    var confScan = (typeof(frmConfScan), (Action<Form>)(f => { texto(f, "edtPathScanTo", pdf); clica(f, "btnOk_Click"); }));
                    frmListDoctos frm = null;
                    // frm is built and shown inside responde because opening it asks for the bond
                    // through frmConsulta. The closure assigns it for the using below.
                    string msgs = responde(() => { frm = new frmListDoctos(""); frm.Show(); Application.DoEvents(); }, (typeof(frmConsulta), escolhe(vinc)));
                    using (frm)
                    {
                        // The first attach has no description and is refused ("Descrição
                        // inválida"); the description is then typed and the file attached again.
                        msgs += responde(() => clica(frm, "btnNovo_Click"), confScan, (typeof(frmCadDoctDig), f =>
                        {
                            texto(f, "edtFiscDoct", "ARQUIVO 1");
                            anexa(f);
                            texto(f, "edtDescDocto", "IDENTIDADE");
                            anexa(f);
                        }));
                        Assert.Equal(pdf, utils.getVlrConfig(Application.StartupPath, "PATH_SCANTO", ""));
                        Assert.Equal("IDENTIDADE", grade(frm, "listDoctos").Rows[0].Cells["DESCR_DOCUM"].Value.ToString());
                        // Alterar changes the description and attaches again. The single row
                        // checked next shows this updated the document rather than adding one.
                        msgs += responde(() => clica(frm, "btnAlterar_Click"), (typeof(frmCadDoctDig), f => { texto(f, "edtDescDocto", "RG"); anexa(f); }));
                        // Read straight from the documents base through ObjConeDig and ConnDig,
                        // not from the payroll connection.
                        var tbl = infoBD.ObjConeDig.getDataSet("select CODIG_SERVI, DESCR_DOCUM, FISIC_DOCUM, BINAR_DOCUM from COPIA_DOCTO", ref infoBD.ConnDig).Tables[0];
                        Assert.Single(tbl.Rows);
                        Assert.Equal("RG|ARQUIVO 1", tbl.Rows[0]["DESCR_DOCUM"].ToString().Trim() + "|" + tbl.Rows[0]["FISIC_DOCUM"].ToString().Trim());
                        Assert.Equal(System.IO.File.ReadAllBytes(pdf), (byte[])tbl.Rows[0]["BINAR_DOCUM"]);
                        msgs += responde(() => clica(frm, "btnExcluir_Click"));
                        // After Excluir the grid is empty, and the only message is that deletion's
                        // confirmation.
                        Assert.Equal(0, grade(frm, "listDoctos").Rows.Count);
                    }
                    Assert.Equal("Descrição inválida. Verifique...\nDeseja mesmo excluir o documento \"RG\"?\n", msgs);
                }
                finally
                {
                    // Both are cleared so later tests do not reuse the documents connection.
                    infoBD.ObjConeDig = null;
                    infoBD.ConnDig = null;
                }
            }
        }

        [Fact]
        public void Usuarios_DireitosNosMenus_TrocaDeSenha_Login()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                string msgs;
                int cod;
                using (frmUsuario frm = new frmUsuario(0))
                {
                    // Shown inside responde in case loading shows boxes; the final expected string
                    // shows it shows none.
                    msgs = responde(() => { frm.Show(); Application.DoEvents(); });
                    clica(frm, "btnNovo_Click");
                    texto(frm, "edtNome", "MARIA");
                    texto(frm, "edtSenha1", "abc");
                    texto(frm, "edtSenha2", "abd");
                    ComboBox niv = (ComboBox)frm.Controls.Find("cbNivel", true)[0];
                    // Index 1 of the level combo is stored as the encrypted "2" asserted below.
                    niv.SelectedIndex = 1;
                    CheckedListBox menus = (CheckedListBox)frm.Controls.Find("clbMenus", true)[0];
                    // The item whose text ends with this menu path is checked. It is stored as
                    // menFuncEsp, the name of that menu field.
                    for (int i = 0; i < menus.Items.Count; i++)
                        if (menus.Items[i].ToString().EndsWith("Controles extras > Funções especiais")) menus.SetItemChecked(i, true);
                    // The two passwords differ, so Ok is refused and no USUARIO row exists.
                    msgs += responde(() => clica(frm, "btnOk_Click"));
                    Assert.Null(valor("select CODIG_USUAR from USUARIO"));
                    texto(frm, "edtSenha2", "abc");
                    msgs += responde(() => clica(frm, "btnOk_Click"));
                    // Names, levels and menus are stored encrypted with Funcao.getEncript, so
                    // lookups encrypt the literal. In USUAR_MENU the user code is also the
                    // encrypted text of the number.
                    cod = int.Parse(valor("select CODIG_USUAR from USUARIO where NOMES_USUAR = @p0", Funcao.getEncript("MARIA")));
                    Assert.Equal(Funcao.getEncript("2"), valor("select NIVEL_USUAR from USUARIO where CODIG_USUAR = @p0", cod));
                    Assert.Equal(Funcao.getEncript("menFuncEsp"), valor("select MENU_USUAR from USUAR_MENU where CODIG_USUAR = @p0", Funcao.getEncript(cod.ToString())));
                }
                Assert.Equal("Senhas diferentes!!!\n", msgs);

                // the user's rights: carrMenus after login leaves the checked item and disables the others
                frmPrincipal prin = infoBD.frmPrin;
                // The logged-in user's state is saved so the finally can restore it and call
                // carrMenus again for the tests that follow.
                int usuAnt = infoBD.ObjConexao.UsuarLog;
                byte nivAnt = infoBD.ObjConexao.NivUsuar;
                string nomAnt = infoBD.ObjConexao.NomUsLog;
                try
                {
                    infoBD.ObjConexao.UsuarLog = cod;
                    infoBD.ObjConexao.NivUsuar = 2;
                    infoBD.ObjConexao.NomUsLog = "MARIA";
                    prin.carrMenus();
                    // Menu items are fields of frmPrincipal, read by reflection.
                    Func<string, ToolStripItem> menu = n => (ToolStripItem)typeof(frmPrincipal).GetField(n, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(prin);
                    // Only the checked item is enabled; the evaluations item and the users
                    // register stay disabled for this level.
                    Assert.True(menu("menFuncEsp").Enabled);
                    Assert.False(menu("menFuncAval").Enabled);
                    Assert.False(menu("menUsuar").Enabled);

                    // own password (Arquivo > Trocar a senha): the wrong current one refused, then changed to one of 8 keys typed
                    using (frmAltSenha alt = new frmAltSenha(null))
                    {
                        alt.Show();
                        texto(alt, "edtSenhaAtual", "xyz");
                        texto(alt, "edtSenha1", "nova");
                        texto(alt, "edtSenha2", "nova");
                        // The current password is wrong, so this Ok is refused; it is the only
                        // message expected from this form.
                        msgs = responde(() => clica(alt, "btnOk_Click"));
                        texto(alt, "edtSenhaAtual", "abc");
                        // The new password is entered key by key through digita rather than set as
                        // text.
                        digita(alt, "edtSenha1", "segredo2");
                        digita(alt, "edtSenha2", "segredo2");
                        msgs += responde(() => clica(alt, "btnOk_Click"));
                    }
                    // The stored password is compared with encripSenha of the new one, not with
                    // the getEncript form used for names.
                    Assert.Equal(Funcao.encripSenha("segredo2"), valor("select SENHA_USUAR from USUARIO where CODIG_USUAR = @p0", cod));
                    Assert.Equal("Senha atual inválida!!!\n", msgs);
                }
                finally
                {
                    infoBD.ObjConexao.UsuarLog = usuAnt;
                    infoBD.ObjConexao.NivUsuar = nivAnt;
                    infoBD.ObjConexao.NomUsLog = nomAnt;
                    prin.carrMenus();
                }

                // login: a wrong password and a blocked (inactive) user refused, the right one accepted
                Func<string, string, (bool, string)> entra = (nome, senha) =>
                {
                    using (frmLogin log = new frmLogin(Tipos.TpLogin.tpAcess, 0))
                    {
                        log.Show();
                        texto(log, "edtUsuario", nome);
                        texto(log, "edtSenha", senha);
                        string m = responde(() => clica(log, "btnOk_Click"));
                        return (log.DialogResult == DialogResult.OK, m);
                    }
                };
                // The old password is refused after the change.
                Assert.Equal((false, "Senha inválida!!!\n"), entra("MARIA", "abc"));
                Assert.Equal((true, ""), entra("MARIA", "segredo2"));
                // ATIVO_USUAR = 'N' blocks the login even with the right password.
                utils.execParam("update USUARIO set ATIVO_USUAR = 'N' where CODIG_USUAR = @p0", cod);
                Assert.Equal((false, "Usuário inativo!!!\n"), entra("MARIA", "segredo2"));

                // Excluir in the users' register
                using (frmUsuario frm = new frmUsuario(0))
                {
                    msgs = responde(() => { frm.Show(); Application.DoEvents(); });
                    // The user is selected in the grid before Excluir, whose confirmation responde
                    // answers Yes.
                    utils.posDGV(grade(frm, "listUsers"), "CODIG_USUAR", cod.ToString());
                    msgs += responde(() => clica(frm, "btnExcluir_Click"));
                }
                Assert.Null(valor("select CODIG_USUAR from USUARIO where CODIG_USUAR = @p0", cod));
                // The user's menu rights are deleted with the user, so USUAR_MENU is left empty.
                Assert.Null(valor("select MENU_USUAR from USUAR_MENU"));
                Assert.Equal("Confirma a Exclusão?\n", msgs);
            }
        }
    }
}
