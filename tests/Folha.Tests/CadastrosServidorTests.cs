/*
 * Drives Folha's registration windows against a database and checks what they save with SQL. Each
 * test takes the lock BaseFirebird.Trava, opens the shared base with BaseComFolha.Abre, and works
 * the forms by calling their handlers by name through Dialogos.Chama or their public Click
 * methods. It then reads rows back through valor, and closes infoBD.Conn in a finally block.
 * Windows that the handlers open themselves are answered through Respostas or through the callback
 * that BaseComFolha.Responde takes. The pension test is the exception: it makes, uses and drops
 * its own database on a local MySQL server.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;
using Xunit;
using static Folha.Tests.Uteis;

namespace Folha.Tests
{
    /// <summary>Registers beside those of CadastrosTests: employee extras, admission from a sheet, progression,
    /// event types, the family allowance, minimum wage and IPM tables, their export/import, payees.</summary>
    public class CadastrosServidorTests
    {
        /// <summary>
        /// Shows the form without blocking and lets the message queue run once, so the events the
        /// showing queued are handled before the test types into it. The same instance is returned
        /// so the call can sit inside a using.
        /// </summary>
        private static T abre<T>(T frm) where T : Form
        {
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        /// <summary>In the search window (frmConsulta): all rows listed, the one whose column col holds val picked, Ok.</summary>
        private static void escolhe(Form f, string col, string val)
        {
            // Searching first fills listaCons. Without it the grid has no rows to pick from.
            Dialogos.Chama(f, "btnPesquisar_Click", null, EventArgs.Empty);
            DataGridView lista = (DataGridView)f.Controls.Find("listaCons", true)[0];
            // With val null the first row is taken. Otherwise it is the first row whose trimmed
            // cell text equals val exactly. When no row matches, the current cell is left as it
            // was and Ok is still pressed.
            foreach (DataGridViewRow r in lista.Rows)
                if (val == null || r.Cells[col].Value.ToString().Trim().Equals(val)) { lista.CurrentCell = r.Cells[col]; break; }
            Dialogos.Chama(f, "btnOk_Click", null, EventArgs.Empty);
        }

        /// <summary>Localizar: the search window opens, the row whose column col holds val (or the first) is taken.</summary>
        internal static string localizar(frmCadastro frm, string col, string val)
        {
            // The handler is given the type of the search window and escolhe, so the pick happens
            // inside the frmConsulta that BtnLocalizarClick opens. Mensagens is read before the
            // using ends, so the messages shown during the search go back to the caller.
            using (var r = new Respostas(typeof(frmConsulta), f => escolhe(f, col, val)))
            {
                frm.BtnLocalizarClick(null, EventArgs.Empty);
                return r.Mensagens;
            }
        }

        /// <summary>
        /// Family allowance of type '2', minimum wage and IPM ranges. An impossible date is
        /// refused, the saved ranges are read back by the payroll classes for a date after their
        /// start, and the family allowance and IPM ranges are then deleted.
        /// </summary>
        [Fact]
        public void SalFamSalMinIpm_FaixasIncluidasLidasPelaFolhaEExcluidas_DataInvalidaNaoSalva()
        {
            // Trava makes sure only one test at a time uses the static connection in infoBD.
            lock (BaseFirebird.Trava)
            {
                // The connection it opens is closed in the finally block below, whatever the
                // asserts do.
                BaseComFolha.Abre();
                try
                {
                    string msgs = BaseComFolha.Responde(() =>
                    {
                        using (frmSalFam frm = abre(new frmSalFam('2')))
                        {
                            // The 31st of February does not exist, so the first Incluir must be
                            // refused and no type '2' row may reach SAL_FAM, which the query below
                            // checks.
                            texto(frm, "edtInicio", "31/02/2030");
                            texto(frm, "edtLimite", "1500,00");
                            texto(frm, "edtValor", "50,00");
                            Dialogos.Chama(frm, "btnIncluir_Click", null, EventArgs.Empty);
                            Assert.Null(valor("select VALOR_SALFA from SAL_FAM where TIPO_SALFA = '2'"));
                            // Only the date is typed again. The later read still finds 50,00, so
                            // the limit and value typed before the refused Incluir are what the
                            // second Incluir saves.
                            texto(frm, "edtInicio", "01/01/2030");
                            Dialogos.Chama(frm, "btnIncluir_Click", null, EventArgs.Empty);
                        }
                        using (frmSalMin frm = abre(new frmSalMin()))
                        {
                            texto(frm, "edtInicio", "01/01/2030");
                            texto(frm, "edtValor", "2000,00");
                            Dialogos.Chama(frm, "btnIncluir_Click", null, EventArgs.Empty);
                            // A second entry with the same start date. The read below gives 2100,
                            // so the later entry is the one the payroll sees for that date.
                            texto(frm, "edtValor", "2100,00");
                            Dialogos.Chama(frm, "btnIncluir_Click", null, EventArgs.Empty);
                        }
                    });
                    Assert.Contains("Data inicial inválida", msgs);
                    // 01/02/2030 falls after the 01/01/2030 start, so the range saved above must
                    // be in force on that day. sf[0] is the first range returned.
                    SalFamilia[] sf = new SalFamilia().getFxsSalFam(new DateTime(2030, 2, 1), '2');
                    Assert.Equal(50.0, Convert.ToDouble(sf[0].Valor.Value));
                    Assert.Equal(2100.0, new SalMinimo().getSalMinino(new DateTime(2030, 2, 1)));

                    // The IPM range is typed into frmCadIpm, which btnNovFx_Click opens from
                    // frmIpm. The Respostas handler fills and saves that window when it appears,
                    // so it must still exist while frmIpm is in use.
                    using (new Respostas(typeof(frmCadIpm), f =>
                    {
                        texto(f, "edtInicio", "01012030");
                        texto(f, "edtLimite", "99999,99");
                        texto(f, "edtPercent", "11,00");
                        salvar((frmCadastro)f);
                    }))
                    using (frmIpm frm = abre(new frmIpm()))
                        Dialogos.Chama(frm, "btnNovFx_Click", null, EventArgs.Empty);
                    // Read for the same February date. 11,00 typed in the window comes back as
                    // 11.0.
                    Ipm[] ipm = new Ipm().getFxsIPM(new DateTime(2030, 2, 1));
                    Assert.Equal(11.0, Convert.ToDouble(ipm[0].Percent.Value));

                    // Any question asked by these deletes is handled inside Responde. The rows
                    // must be gone afterwards.
                    BaseComFolha.Responde(() =>
                    {
                        using (frmSalFam frm = abre(new frmSalFam('2')))
                            Dialogos.Chama(frm, "btnExcluir_Click", null, EventArgs.Empty);
                        using (frmIpm frm = abre(new frmIpm()))
                            Dialogos.Chama(frm, "btnExcFx_Click", null, EventArgs.Empty);
                    });
                    // valor giving null means the query found no row.
                    Assert.Null(valor("select VALOR_SALFA from SAL_FAM where TIPO_SALFA = '2'"));
                    Assert.Null(valor("select PERCE_IPM from IPM"));
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        /// <summary>
        /// The four auxiliary tables are exported to XML, emptied, and imported back from that
        /// file. Their row counts must match those taken before.
        /// </summary>
        [Fact]
        public void TabelasAuxiliares_ExportadasEmXmlEImportadasDeVolta()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                try
                {
                    // The file left beside the exe by the export. Its path is only needed to
                    // delete it at the end.
                    string arq = Application.StartupPath + "\\TabelasAuxiliares.xml";
                    string msgs = BaseComFolha.Responde(() => Dialogos.Chama(infoBD.frmPrin, "menExpTblAux_Click", null, EventArgs.Empty));
                    Assert.Contains("Arquivo salvo como", msgs);
                    // Four counts joined by '|' in one row from RDB$DATABASE, Firebird's one-row
                    // table, so a single comparison covers them all. A result might look like
                    // "12|30|4|5", and after the deletes it is "0|0|0|0".
                    string qtd = "select (select count(*) from INSS) || '|' || (select count(*) from IRRF) || '|' || (select count(*) from SAL_FAM) || '|' || (select count(*) from SAL_MINIMO) from RDB$DATABASE";
                    string antes = valor(qtd);
                    // getDataSet is used here only to run each delete.
                    foreach (string t in new[] { "INSS", "IRRF", "SAL_FAM", "SAL_MINIMO" })
                        infoBD.ObjConexao.getDataSet("delete from " + t, ref infoBD.Conn);
                    // All four tables empty shows that the counts checked after the import come
                    // from the file, not from rows left in place.
                    Assert.Equal("0|0|0|0", valor(qtd));
                    // Atualizar tabelas auxiliares, from the file instead of the internet
                    // its file dialog opens in the current folder
                    string dir = Environment.CurrentDirectory;
                    // The process's current folder is changed for the file dialog and restored in
                    // finally, so later tests see it unchanged.
                    Environment.CurrentDirectory = Application.StartupPath;
                    try { msgs = BaseComFolha.Responde(() => Dialogos.Chama(infoBD.frmPrin, "menAttTblAux_Click", null, EventArgs.Empty), false); }
                    finally { Environment.CurrentDirectory = dir; }
                    // The same four counts as before the export mean each row went out to the file
                    // and came back.
                    Assert.Equal(antes, valor(qtd));
                    // This path was not registered through BaseFirebird.Feito, so it is removed
                    // here.
                    File.Delete(arq);
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        /// <summary>
        /// Payee window: a new payee with a receipt bond is refused on a bad CNPJ and saved on a
        /// good one. It is then found, renamed and deleted.
        /// </summary>
        [Fact]
        public void Favorecido_NovoComVinculoDeReciboLocalizaAlteraExclui_CpfInvalidoNaoSalva()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                try
                {
                    using (frmFavorecido frm = abre(new frmFavorecido(null, 0)))
                    {
                        using (var dlg = new Dialogos())
                        {
                            // The handler is called directly, with no sender or event arguments.
                            frm.BtnNovoClick(null, null);
                            texto(frm, "edtNome", "OFICINA DO JOAO");
                            // The check digits of 112223330001 work out to 8 (weighted sum 102,
                            // 102 mod 11 = 3, 11 - 3 = 8) and then 1. So ...181 passes and ...182
                            // must give "CPF/CNPJ inválido".
                            texto(frm, "edtCPF", "11222333000182");
                            texto(frm, "edtBanco", "1");
                            salvar(frm);
                            Assert.Contains("CPF/CNPJ inválido", dlg.Mensagens);
                            // The refused save left no SERVIDOR row with that name.
                            Assert.Null(valor("select NOMES_SERVI from SERVIDOR where NOMES_SERVI = 'OFICINA DO JOAO'"));
                            texto(frm, "edtCPF", "11222333000181");
                            salvar(frm);
                        }
                        // The payee is stored as a SERVIDOR row joined to a bond whose code starts
                        // with 'REC' and whose FUNCA_SERVI holds 999999.
                        Assert.Equal("OFICINA DO JOAO|999999", valor("select S.NOMES_SERVI || '|' || SV.FUNCA_SERVI from SERVIDOR S join SERVI_VINCU SV on SV.CODIG_SERVI = S.CODIG_SERVI where SV.CODIG_VINCU starting 'REC'"));
                    }
                    string msgs;
                    using (frmFavorecido frm = abre(new frmFavorecido(null, 0)))
                    {
                        // With val null the first row of the search is taken. The messages are
                        // kept to show if the next assert fails.
                        msgs = localizar(frm, "CODIG_VINCU", null);
                        // A failure shows the search messages and the first field of the loaded
                        // object, to tell which record came up.
                        Assert.True("OFICINA DO JOAO".Equals(frm.Controls.Find("edtNome", true)[0].Text), msgs + frm.Objeto.Campos[0].Value);
                        texto(frm, "edtNome", "OFICINA DO JOAO LTDA");
                        salvar(frm);
                        Assert.NotNull(valor("select CPF_SERVI from SERVIDOR where NOMES_SERVI = 'OFICINA DO JOAO LTDA'"));
                        // PerformClick runs the button's own Click handler, as a mouse click
                        // would. The messages of any question it asks are kept for the last
                        // assert.
                        msgs = BaseComFolha.Responde(() => frm.btnExcluir.PerformClick());
                    }
                    // "starting 'OFICINA'" matches both the first name and the renamed one, so
                    // neither may remain.
                    Assert.True(valor("select NOMES_SERVI from SERVIDOR where NOMES_SERVI starting 'OFICINA'") == null, msgs);
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        /// <summary>
        /// A progression table with one item, an item with zero years refused, and the report of
        /// posts filtered by bonds.
        /// </summary>
        [Fact]
        public void Progressao_TabelaComPassoSalva_AnosInvalidosRecusados_FiltroDeCargosContaOsVinculos()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                try
                {
                    string msgs = BaseComFolha.Responde(() =>
                    {
                        using (frmProgressao frm = abre(new frmProgressao()))
                        {
                            frm.BtnNovoClick(null, null);
                            texto(frm, "edtSigla", "A");
                            texto(frm, "edtNome", "PROGRESSAO DO MAGISTERIO");
                            salvar(frm);
                            // Zero years must be refused with "Quantidade de anos inválida". Then
                            // 3 years are added with the 5 percent still typed.
                            texto(frm, "edtAnos", "0");
                            texto(frm, "edtPercent", "5");
                            Dialogos.Chama(frm, "btnAddItem_Click", null, EventArgs.Empty);
                            texto(frm, "edtAnos", "3");
                            Dialogos.Chama(frm, "btnAddItem_Click", null, EventArgs.Empty);
                        }
                    });
                    Assert.Contains("Quantidade de anos inválida", msgs);
                    // The || joins render the numeric columns at their own scale, which is why 3
                    // and 5 read back as 3.00 and 5.000000.
                    Assert.Equal("PROGRESSAO DO MAGISTERIO|3.00|5.000000", valor("select P.NIVEL_PROGR || '|' || I.ANOS_PROGR || '|' || I.PERCE_PROGR from PROGRESSAO P join ITENS_PROGR I on I.CODIG_PROGR = P.CHAVE_PROGR"));

                    DataTable lista = null;
                    // The callback given to Responde is passed each window that comes up. Here it
                    // takes the DataTable bound to the grid of frmExbRelFunc.
                    msgs = BaseComFolha.Responde(() => Dialogos.Chama(infoBD.frmPrin, "menCargFilt_Click", null, EventArgs.Empty), true, f =>
                    {
                        if (f.Name.Equals("frmExbRelFunc"))
                            foreach (Control c in todos(f)) if (c is DataGridView) lista = (DataTable)((DataGridView)c).DataSource;
                    });
                    // Null here would mean the report window never came up or its grid had no
                    // table.
                    Assert.NotNull(lista);
                    // The first row of the report, for the base BaseComFolha builds: the post and
                    // its counts of bonds by post and by function.
                    Assert.Equal("AGENTE ADMINISTRATIVO|2|2", lista.Rows[0]["DESCRICAO"] + "|" + lista.Rows[0]["QTDE_CARGO"] + "|" + lista.Rows[0]["QTDE_FUNCAO"]);
                }
                finally { infoBD.Conn.Close(); }
            }
        }
            /// <summary>
            /// Event types: a new type saved with its linked event and eSocial nature, then added
            /// to a post group's fixed events and carried to a bond. An absence type's calculation
            /// and an event configuration read from a sheet are also saved.
            /// </summary>
            [Fact]
        public void TiposDeEvento_NovoComCodigoInternoLocalizaExclui_GrupoDeCargosLancaOEventoFixo_AfastamentoEPlanilhaDeConfiguracao()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // eSocial table 3 (rubric natures) beside the exe, as Folha ships it
                string tab3 = Path.Combine(Application.StartupPath, "Dados", "ESocial", "Tabela3ESocial.csv");
                try
                {
                    // The folder is made in case it is missing, the file is copied over whatever
                    // is there, and it is deleted in finally.
                    Directory.CreateDirectory(Path.GetDirectoryName(tab3));
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dados", "ESocial", "Tabela3ESocial.csv"), tab3, true);
                    string cod;
                    // Every search window opened inside this block gets the row whose CODIG_RPMEV
                    // is "1".
                    using (var dlg = new Respostas(typeof(frmConsulta), f => escolhe(f, "CODIG_RPMEV", "1")))
                    using (frmTipoEvento frm = abre(new frmTipoEvento(null)))
                    {
                        frm.BtnNovoClick(null, null);
                        salvar(frm);
                        // The first save, with the description still empty, must be refused with
                        // "não pode ficar em branco".
                        Assert.Contains("não pode ficar em branco", dlg.Mensagens);
                        texto(frm, "edtDescricao", "GRATIFICACAO DE REGENCIA");
                        // Evento vinculado by its lookup, which reads the rubric natures beside the exe (none fetched from the web)
                        frm.btnEvtVinc.PerformClick();
                        // The lookup must have written "1" into edtEvtVinc without any "Erro ao
                        // buscar" message. On failure the collected messages are shown.
                        Assert.True("1".Equals(frm.Controls.Find("edtEvtVinc", true)[0].Text) && !dlg.Mensagens.Contains("Erro ao buscar"), dlg.Mensagens);
                        texto(frm, "edtNatEsocial", "1000");
                        salvar(frm);
                        // cod stays null if the save did not reach TIPO_EVENTO, and the next
                        // assert then shows why.
                        cod = valor("select CODIG_TIPEV from TIPO_EVENTO where DESCR_TIPEV = 'GRATIFICACAO DE REGENCIA'");
                        Assert.True(cod != null, dlg.Mensagens);
                        Assert.Equal("1|V", valor("select EVVIN_TIPEV || '|' || TIPO_TIPEV from TIPO_EVENTO where CODIG_TIPEV = " + cod));
                    }
                    // Cadastro > grupo de cargos: the event is added to group 1's automatic fixed events, which a bond of that group gets
                    string msgs = BaseComFolha.Responde(() =>
                    {
                        // Group code 1 is typed and its Leave handler is called directly, since no
                        // focus leaves the field. btnNovEvADD then opens a search, where the
                        // callback picks the row of cod.
                        using (frmCadEvent_RPMCg frm = abre(new frmCadEvent_RPMCg()))
                        {
                            texto(frm, "edtCodRPMCg", "1");
                            Dialogos.Chama(frm, "edtCodRPMCg_Leave", null, EventArgs.Empty);
                            Dialogos.Chama(frm, "btnNovEvADD_Click", null, EventArgs.Empty);
                        }
                    }, true, f => { if (f is frmConsulta) escolhe(f, "CODIG_TIPEV", cod); });
                    // TIPO_CONFI '1' for the new event in group 1 means it is among the group's
                    // automatic fixed events.
                    Assert.True(valor("select TIPO_CONFI from EVENT_RPMCARGO where CODIG_EVENT = " + cod + " and CODIG_RPMCG = 1") == "1", msgs);
                    // Called directly with group 1 and the first bond of BaseComFolha. Afterwards
                    // EVEN_FIXO must list the event for that bond.
                    frmCadEvent_RPMCg.addRemEvto(1, BaseComFolha.Matric[0]);
                    Assert.NotNull(valor("select CODIG_EVENT from EVEN_FIXO where CODIG_VINCU = '" + BaseComFolha.Matric[0] + "' and CODIG_EVENT = " + cod));

                    // Procedimentos > eventos dos afastamentos: the absence type's configuration saved
                    BaseComFolha.Responde(() =>
                    {
                        // Absence type 1 with the Média calculation chosen. The assert below shows
                        // that this choice is stored as 3 in TIPO_BSCAL.
                        using (frmEvrAfast frm = abre(new frmEvrAfast(1)))
                        {
                            ((RadioButton)frm.Controls.Find("rbTpCalc_Media", true)[0]).Checked = true;
                            Dialogos.Chama(frm, "btnSalvAlter_Click", null, EventArgs.Empty);
                        }
                    });
                    Assert.Equal("3", valor("select TIPO_BSCAL from TIPO_AFASTAM where CHAVE_AFAST = 1"));

                    // event configurations from a spreadsheet (Arquivo > instruções > através de arquivo Excel), read as that item reads it
                    DataTable tbl = new DataTable();
                    // Four text columns: event code, table field, the blocking value 2 and
                    // ADICI_FIXO 1 for the new event.
                    tbl.Columns.Add("CODIG_EVENT"); tbl.Columns.Add("CAMPO_TABEL"); tbl.Columns.Add("BLOQU_DEMAI"); tbl.Columns.Add("ADICI_FIXO");
                    tbl.Rows.Add(cod, "CODIG_CARGO", "2", "1");
                    string arq = BaseFirebird.Temporario("evtconf_", ".xls");
                    // The sheet is written by the program's own writer and read back by its own
                    // reader, so both ends use the program's format.
                    ModelPers.getExcelTbl(tbl, arq, true, "", true, null);
                    // The static import routine gets the table exactly as the menu item would read
                    // it.
                    msgs = BaseComFolha.Responde(() => frmAssEvtConf.gravECdeTbl(ModelPers.getTblExcel(arq)));
                    File.Delete(arq);
                    // ADICI_FIXO "1" shows that the row from the sheet reached EVENT_CONFIG.
                    Assert.True(valor("select ADICI_FIXO from EVENT_CONFIG where CODIG_EVENT = " + cod) == "1", msgs);

                    using (frmTipoEvento frm = abre(new frmTipoEvento(null)))
                    {
                        // The search picks the row of cod, and the form must then show that
                        // record's description.
                        localizar(frm, "CODIG_TIPEV", cod);
                        Assert.Equal("GRATIFICACAO DE REGENCIA", frm.Controls.Find("edtDescricao", true)[0].Text);
                    }
                }
                finally
                {
                    // Removed here, even when an assert failed, before the connection is closed.
                    File.Delete(tab3);
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>
        /// A dependant refused without a surname and then saved, an observation saved on employee
        /// 1, and the employee profile with its history report.
        /// </summary>
        [Fact]
        public void Servidor_DependenteObservacaoEPerfilComOHistorico_DependenteSemSobrenomeNaoSalva()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                try
                {
                    // Funções extras > Dependentes: the list of employee 1, Novo
                    string msgDep;
                    // This handler saves twice in the same window. "PEDRO" alone is refused and
                    // leaves DEPENDENTE empty, which the inner assert checks, and "PEDRO SOUZA" is
                    // then saved.
                    using (var r = new Respostas(typeof(frmCadDepend), f =>
                    {
                        texto(f, "edtNome", "PEDRO");
                        texto(f, "edtNasc_Data", "10052010");
                        ((CheckBox)f.Controls.Find("chBxDepIRRF", true)[0]).Checked = false;
                        ((RadioButton)f.Controls.Find("rbSexo_Masc", true)[0]).Checked = true;
                        texto(f, "edtTipoEsoc", "3");
                        salvar((frmCadastro)f);
                        Assert.Null(valor("select NOMES_DEPEN from DEPENDENTE"));
                        texto(f, "edtNome", "PEDRO SOUZA");
                        salvar((frmCadastro)f);
                    }))
                    {
                        // Novo in the dependant list of employee 1 opens frmCadDepend, which the
                        // handler above answers.
                        using (frmListDepend frm = abre(new frmListDepend(1, "")))
                            Dialogos.Chama(frm, "BtnNovDepentClick", null, EventArgs.Empty);
                        Assert.Contains("não consta um sobrenome", r.Mensagens);
                        msgDep = r.Mensagens;
                    }
                    // The saved dependant must belong to CODIG_SERVI 1. On failure the window's
                    // messages are shown.
                    Assert.True("PEDRO SOUZA|1".Equals(valor("select NOMES_DEPEN || '|' || CODIG_SERVI from DEPENDENTE")), msgDep);

                    // Informações extras > nova observação, as frmServi opens it
                    using (new Respostas(typeof(frmCadObserv), f => { texto(f, "edtObserv", "APRESENTOU DIPLOMA"); salvar((frmCadastro)f); }))
                    using (frmCadObserv frm = new frmCadObserv())
                    {
                        // The form gets its object, keyed to employee 1, and the insert mode
                        // before ShowDialog. ShowDialog blocks while the Respostas handler types
                        // and saves.
                        Obs_Servidor obs = new Obs_Servidor();
                        obs.ChavServi.Value = "1";
                        frm.Objeto = obs;
                        frm.TpAbert = Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir;
                        frm.ShowDialog();
                    }
                    Assert.Equal("APRESENTOU DIPLOMA", valor("select OBSER_OBSER from OBS_SERVIDOR where CODIG_SERVI = 1"));

                    // Relatórios > Perfil dos servidores: the moves from the payrolls, then the history report
                    string relat = "";
                    // The first bond is picked in the search, then the list of moves taken from
                    // the payrolls is checked.
                    using (frmPerfilServi frm = abre(new frmPerfilServi()))
                    {
                        using (new Respostas(typeof(frmConsulta), f => escolhe(f, "CODIG_VINCU", BaseComFolha.Matric[0])))
                            Dialogos.Chama(frm, "btnLocalizar_Click", null, EventArgs.Empty);
                        DataGridView lot = (DataGridView)frm.Controls.Find("listLotac", true)[0];
                        // The first move: April 2014, in the unit that BaseComFolha's payroll
                        // uses.
                        Assert.Equal("04/2014|SECRETARIA DE ADMINISTRACAO", lot.Rows[0].Cells["CPT_INICIAL"].Value + "|" + lot.Rows[0].Cells["UN_ORCAMENTARIA"].Value);
                        // The text of any edtTexto in the windows that Ok opens is added to relat,
                        // since the report is read from there.
                        BaseComFolha.Responde(() => Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty), true, f =>
                        {
                            Control t = f.Controls.Find("edtTexto", true).Length > 0 ? f.Controls.Find("edtTexto", true)[0] : null;
                            if (t != null) relat += t.Text;
                        });
                    }
                    Assert.Contains("SECRETARIA DE ADMINISTRACAO", relat);
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        /// <summary>
        /// Pension on a MySQL main base. The PENSAO_DEP table is created by the program, and one
        /// dependant gets 100 percent of the event.
        /// </summary>
        [Fact]
        public void PensaoAlimenticia_DependenteUnicoCom100PorCentoGravadoNaTabelaQueOProgramaCria_BaseMySQL()
        {
            lock (BaseFirebird.Trava)
            {
                // a main base on MySQL (configura Banco MYSQL), whose PENSAO_DEP the program creates as atuaBD does
                Conexao web = new Conexao(Conexao.Banco.MySQL, "brarebex3", "localhost", "folhaweb", "folhaweb");
                // A name unique to this run, such as folha_pens_1a2b3c4d, so runs do not clash on
                // one server.
                string bd = "folha_pens_" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // web is used only to create this database and to drop it in finally.
                utils.getTblParam(web, "create database " + bd);
                try
                {
                    // The same culture NovaBase sets, since this base is not made through it.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
                    infoBD.Banco = Conexao.Banco.MySQL;
                    infoBD.ObjConexao = new Conexao(Conexao.Banco.MySQL, bd, "localhost", "folhaweb", "folhaweb");
                    infoBD.Conn = infoBD.ObjConexao.getConexao();
                    infoBD.Conn.Open();
                    // The PENSAO_DEP table is created in the empty database, which is why the
                    // insert below can succeed.
                    infoBD.criTblAutom(new SYRELINClassBD[] { new PensaoDep() });
                    // Pensões alimentícias: the only dependant takes the whole event
                    PensaoDep pens = new PensaoDep();
                    // Event 1, dependant 1, the whole 100 percent.
                    pens.ChavEvent.Value = 1; pens.ChavDep.Value = 1; pens.Percent.Value = 100;
                    // Messages raised by a failed insert become the assert's message.
                    using (Dialogos d = new Dialogos())
                        Assert.True(pens.inserir(), d.Mensagens);
                    // The text read back is converted with the program's own StrToCurr before it
                    // is compared with 100.
                    Assert.Equal(100, comum.Funcoes.StrToCurr(valor("select PERCE_DEPEN from PENSAO_DEP")));
                }
                finally
                {
                    infoBD.Conn.Close();
                    // The database is dropped even when an assert failed, after the connection to
                    // it is closed.
                    utils.getTblParam(web, "drop database " + bd);
                }
            }
        }

        /// <summary>
        /// Walks depth first: each control, then all of its descendants, before its next sibling.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> todos(Control p)
        {
            foreach (Control c in p.Controls) { yield return c; foreach (var d in todos(c)) yield return d; }
        }

        /// <summary>The standard sheet of Readmissão em massa (frmAdmMassa) as its own query gives it, written as the program writes sheets.</summary>
        private static string planilha(frmAdmMassa frm, string admissao, string cpfNovo)
        {
            // The form's own query is run through Dialogos.Chama and narrowed to the first bond,
            // so row 0 is that bond's line of the sheet.
            DataTable tbl = infoBD.ObjConexao.getDataSet((string)Dialogos.Chama(frm, "getSQLPlanReadm") + " where SV.CODIG_VINCU = '" + BaseComFolha.Matric[0] + "'", ref infoBD.Conn).Tables[0];
            tbl.Rows[0]["NOVA_ADMISSAO"] = admissao;
            // Row 0 readmits the same person under the new registration 3001.
            tbl.Rows[0]["NOVA_MATRICULA"] = "3001";
            if (cpfNovo != null)
            {
                // the person's data in columns named as the register's catalogue names them
                tbl.Columns.Add("SEXO"); tbl.Columns.Add("NASCIMENTO_DATA"); tbl.Columns.Add("MAE");
                // The second row copies row 0. The columns added just before are empty there, and
                // then this row gets registration 3002, a new CPF and the new person's data.
                DataRow dr = tbl.Rows.Add(tbl.Rows[0].ItemArray);
                dr["NOVA_MATRICULA"] = "3002"; dr["CPF"] = cpfNovo; dr["NOME"] = "PEDRO ALVES";
                dr["SEXO"] = "1"; dr["NASCIMENTO_DATA"] = "10/05/1990"; dr["MAE"] = "MARIA ALVES";
            }
            // The name is registered for removal at the end of the run. The caller also deletes
            // the file after use.
            string arq = BaseFirebird.Temporario("readm_", ".xls");
            ModelPers.getExcelTbl(tbl, arq, true, "", true, null);
            return arq;
        }

        /// <summary>
        /// Mass admission from the program's own sheet. An impossible date admits nothing. A valid
        /// date readmits the person of the first bond and creates a new person with a bond of their
        /// own.
        /// </summary>
        [Fact]
        public void AdmissaoEmMassa_PlanilhaPadraoCriaPessoaEVinculos_DataInvalidaNaoAdmite()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                try
                {
                    using (frmAdmMassa frm = abre(new frmAdmMassa()))
                    {
                        // 31/02/2014 does not exist, so loading and Ok must report
                        // "inconsistências" and no bond 3001 may appear.
                        string arq = planilha(frm, "31/02/2014", null);
                        // The private path field is set by reflection where a file dialog would
                        // set it. carrList then loads the sheet and Ok admits from it.
                        frm.GetType().GetField("FPathExcel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(frm, arq);
                        string msgs = BaseComFolha.Responde(() => { Dialogos.Chama(frm, "carrList"); Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty); });
                        Assert.Contains("inconsistências", msgs);
                        Assert.Null(valor("select CODIG_SERVI from SERVI_VINCU where CODIG_VINCU = '3001'"));
                        File.Delete(arq);

                        arq = planilha(frm, "01/05/2014", "39053344705");
                        frm.GetType().GetField("FPathExcel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(frm, arq);
                        msgs = BaseComFolha.Responde(() => { Dialogos.Chama(frm, "carrList"); Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty); });
                        File.Delete(arq);
                        string obs = "";
                        // The observation column of each row is gathered, to explain a failed
                        // assert.
                        foreach (DataGridViewRow r in ((DataGridView)frm.Controls.Find("listServidor", true)[0]).Rows) obs += r.Cells["OBSERVACAO"].Value + "\n";
                        // Bond 3001 must belong to the existing person 1.
                        Assert.True("1".Equals(valor("select CODIG_SERVI from SERVI_VINCU where CODIG_VINCU = '3001'")), msgs + obs);
                        // Bond 3002 gets the new person, the post copied from row 0, and
                        // 01/05/2014 read back in Firebird's year-month-day text.
                        Assert.Equal("PEDRO ALVES|1|2014-05-01", valor("select S.NOMES_SERVI || '|' || SV.CODIG_CARGO || '|' || SV.DTADM_SERVI from SERVIDOR S join SERVI_VINCU SV on SV.CODIG_SERVI = S.CODIG_SERVI where SV.CODIG_VINCU = '3002'"));
                    }
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        /// <summary>
        /// Mass photo import: a picture named by a formatted CPF is saved under that CPF's digits
        /// and then shown in the annual financial window.
        /// </summary>
        [Fact]
        public void FotoDoServidor_ImportadaDaPastaPeloCpfGravadaEMostradaNoFinanceiro()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                try
                {
                    // F6 > Alteração cadastral em massa > Importar fotos: the folder holds <CPF>.jpg
                    string dir = BaseFirebird.Temporario("fotos_");
                    Directory.CreateDirectory(dir);
                    // The file name carries the CPF with punctuation, while the row is looked up
                    // below by its eleven digits, 52998224725.
                    string jpg = Path.Combine(dir, "529.982.247-25.jpg");
                    using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(6, 8))
                        bmp.Save(jpg, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // An empty file under a CPF that matches no row. The list must hold only the
                    // one valid photo.
                    File.WriteAllText(Path.Combine(dir, "99999999999.jpg"), "");
                    using (frmSalvFotoEmMassa frm = new frmSalvFotoEmMassa())
                    {
                        // Called with the folder and its parent folder.
                        Dialogos.Chama(frm, "buscServFotos", dir, Path.GetDirectoryName(dir));
                        DataGridView lista = (DataGridView)frm.Controls.Find("lista", true)[0];
                        // The private table is read by reflection and bound through
                        // DefaultView.ToTable, so the grid holds only the rows that pass the
                        // view's filter.
                        lista.DataSource = ((DataTable)frm.GetType().GetField("FTblServ", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(frm)).DefaultView.ToTable();
                        Assert.Equal(1, lista.Rows.Count);
                        Assert.Contains("salvar as fotos", BaseComFolha.Responde(() => Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty)));
                    }
                    // @p0 takes the digits-only CPF.
                    DataTable foto = utils.getTblParam("select FOTO_FOTO from FOTO where CPF_FOTO = @p0", "52998224725");
                    // The stored bytes must equal the file on disk.
                    Assert.Equal(File.ReadAllBytes(jpg), (byte[])foto.Rows[0][0]);
                    Directory.Delete(dir, true);

                    // the employee loaded again: Funções extras > Financeiro anual, tab Foto
                    ServiVincul sv = new ServiVincul();
                    // The first bond's key is set, and setVlrObjChave loads the object from it.
                    sv.CodVincul.Value = BaseComFolha.Matric[0];
                    sv.setVlrObjChave();
                    using (frmFinanceiro fin = new frmFinanceiro(sv, "ANA MARIA SOUZA", 2, ""))
                    {
                        // The form is never shown, so its Shown handler is called directly to load
                        // the tab.
                        Dialogos.Chama(fin, "frmFinanceiro_Shown", null, EventArgs.Empty);
                        PictureBox pic = (PictureBox)fin.Controls.Find("picFoto", true)[0];
                        // The 6 by 8 size of the saved bitmap comes back in the picture box.
                        Assert.Equal(new System.Drawing.Size(6, 8), pic.Image.Size);
                    }
                }
                finally { infoBD.Conn.Close(); }
            }
        }
    }
}
