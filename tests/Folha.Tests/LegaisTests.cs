/*
 * Runs the program's legal-file and eSocial-related features end to end against the shared
 * Firebird base that LegaisDados.Abre rebuilds with the 04/2014 payroll. Each test holds
 * BaseFirebird.Trava, rebuilds the base, adjusts a few rows, then opens the real forms or calls
 * the static generators. It invokes their handlers by name through Dialogos.Chama, while an
 * Atendente answers every modal window on a timer and records the texts. The generated files,
 * PDFs, grids or tables are then read back and checked at fixed positions or by exact lines. The
 * finally block closes infoBD.Conn before the lock is released, so a failing assertion still
 * leaves the connection closed for the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;
using Xunit;

namespace Folha.Tests
{
    /// <summary>
    /// Every test here rebuilds the same base, so the order of the tests does not matter as long as
    /// each one keeps the lock around Abre and its own changes.
    /// </summary>
    public class LegaisTests
    {
        /// <summary>
        /// Runs the query on the program's own connection and returns the first column of the first
        /// row as trimmed text. A SQL NULL comes back as an empty string, because DBNull prints as
        /// empty, and a query with no rows throws on Rows[0].
        /// </summary>
        private static string vlr(string sql)
        {
            return infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn).Tables[0].Rows[0][0].ToString().Trim();
        }

        /// <summary>
        /// Searches the whole control tree of the form for the given name and casts the first
        /// match. A missing name throws on [0], and a control of another type throws on the cast.
        /// </summary>
        private static T ctl<T>(Form frm, string nome) where T : Control
        {
            return (T)frm.Controls.Find(nome, true)[0];
        }

        /// <summary>The bank agreement of the type as frmPasepConf/frmCtaConf save it.</summary>
        private static void convenio(string tipo, string convenio, string agencia, string conta, string mci)
        {
            // Follows the same pattern as LegaisDados.grava: the key is set first so that
            // setVlrObjChave can tell whether a row for this type exists, and that answer then
            // chooses between alterar and inserir. Calling this twice with the same type therefore
            // keeps a single row.
            ConvenBB conv = new ConvenBB();
            conv.Tipo.Value = tipo;
            bool existe = conv.setVlrObjChave();
            // The key and all values are assigned after the lookup, so the values passed in are
            // what gets saved, whether or not a row was loaded.
            conv.Tipo.Value = tipo; conv.Convenio.Value = convenio; conv.Agencia.Value = agencia; conv.Conta.Value = conta; conv.Mci.Value = mci;
            if (existe) conv.alterar(); else conv.inserir();
        }

        /// <summary>
        /// Covers the PASEP remittance and the return file. The return is built from the remittance
        /// just written, so both halves share the same header and person record.
        /// </summary>
        [Fact]
        public void Pasep_RemessaDeRegistrosFixos_RetornoGravaOPasepEOLog()
        {
            lock (BaseFirebird.Trava)
            {
                // The returned base path is not needed here; what matters is the rows Abre writes
                // through the program's classes.
                LegaisDados.Abre();
                try
                {
                    // With the second employee's PASEP cleared, the remittance carries exactly one
                    // person record. The three-line count below checks header, record and trailer.
                    new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn).alterBD("update SERVIDOR set PASEP_SERVI = null where CODIG_SERVI = 2");
                    convenio("1", "123456", "1234", "", "");
                    // The agreement's remittance counter is set to 1. That is why the header shows
                    // 000001, and why the counter reads 2 after the return.
                    utils.execParam("update CONV_BB set REMES_CONVE = @p0 where TIPO_CONVE = '1'", 1);
                    string arq = BaseFirebird.Temporario("PASEP_", ".txt");
                    // The Atendente is created before the form, so its timer is already running
                    // when btnOk_Click shows its closing message. That message lands in
                    // r.Mensagens.
                    using (Atendente r = new Atendente())
                    using (frmPasepRemes frm = new frmPasepRemes())
                    {
                        frm.Show();
                        // Lets the newly shown form process its pending messages before its fields
                        // are filled and its handler is called.
                        Application.DoEvents();
                        ctl<TextBox>(frm, "edtArquivo").Text = arq;
                        // The click handler is invoked directly by name instead of through a real
                        // button click, so no mouse or focus is needed.
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                        Assert.Contains("Remessa 1 gerada", r.Mensagens);
                    }
                    string[] linhas = File.ReadAllLines(arq);
                    // Expects the header, the single person record and the trailer.
                    Assert.Equal(3, linhas.Length);
                    // Every record has the fixed width of 150 characters.
                    Assert.All(linhas, l => Assert.Equal(150, l.Length));
                    Assert.Equal("01FPSFP056", linhas[0].Substring(0, 10));
                    // The remittance number sits at columns 41 to 46, zero-padded to six digits.
                    Assert.Equal("000001", linhas[0].Substring(40, 6));
                    Assert.Equal("20", linhas[1].Substring(0, 2));
                    // The CPF of the employee without a PASEP sits at columns 68 to 78 of the
                    // person record.
                    Assert.Equal("11144477735", linhas[1].Substring(67, 11));
                    Assert.StartsWith("99", linhas[2]);

                    // the bank's return: the header FPSFP057, each person record followed by its PASEP ("25")
                    string ret = BaseFirebird.Temporario("RETPASEP_", ".txt");
                    // The return header reuses the remittance header with only its first ten
                    // characters swapped. The added record is 2 + 76 + 11 + 61 = 150 characters,
                    // which puts the PASEP at 0-based index 78.
                    File.WriteAllLines(ret, new[] { "01FPSFP057" + linhas[0].Substring(10), linhas[1],
                        "25" + new string(' ', 76) + "17033259504" + new string(' ', 61), linhas[2] });
                    using (new Atendente())
                    using (frmPasepRetorn frm = new frmPasepRetorn())
                    {
                        frm.Show();
                        ctl<TextBox>(frm, "edtArquivo").Text = ret;
                        // This form's handler is named BtnOkClick, unlike the remittance form's
                        // btnOk_Click.
                        Dialogos.Chama(frm, "BtnOkClick", null, EventArgs.Empty);
                        ListBox log = ctl<ListBox>(frm, "listLog");
                        // The log items are compared as text, so the entry must match exactly,
                        // including the absence of a space after the colon.
                        Assert.Contains("QUANTIDADE INCLUIDA:1", log.Items.Cast<object>().Select(o => o.ToString()));
                    }
                    // The PASEP read from the "25" record is stored for the employee whose PASEP
                    // was cleared above.
                    Assert.Equal("17033259504", vlr("select PASEP_SERVI from SERVIDOR where CODIG_SERVI = 2"));
                    // After the remittance and the return, the counter is one past the number the
                    // header carried.
                    Assert.Equal("2", vlr("select REMES_CONVE from CONV_BB where TIPO_CONVE = '1'"));
                }
                finally
                {
                    // Closed even when an assertion fails, before the lock is released to the next
                    // test.
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Covers the bank-account remittance MCIF460 and its return MCIF470. One record of the
        /// return is turned into an opened account and the other into a refusal.
        /// </summary>
        [Fact]
        public void ContaBB_RemessaMCIF460_RetornoMCIF470GravaAContaERecusas()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                try
                {
                    // Agreement type 2 carries the account and MCI that the remittance header is
                    // built from.
                    convenio("2", "12", "1234", "99999", "123456789");
                    string arq = BaseFirebird.Temporario("CTABB_", ".txt");
                    using (Atendente r = new Atendente())
                    using (frmCtaBBRemes frm = new frmCtaBBRemes())
                    {
                        frm.Show();
                        Application.DoEvents();
                        ctl<TextBox>(frm, "edtArquivo").Text = arq;
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                        // Both employees of the base are sent.
                        Assert.Contains("com 2 servidor(es)", r.Mensagens);
                    }
                    string[] linhas = File.ReadAllLines(arq);
                    // Expects a header, one record per employee and a trailer.
                    Assert.Equal(4, linhas.Length);
                    Assert.All(linhas, l => Assert.Equal(150, l.Length));
                    // The layout name is found at 0-based columns 13 to 19 of the header.
                    Assert.Equal("MCIF460", linhas[0].Substring(13, 7));

                    // the bank's return MCIF470: the first opened (account at 113-124, code 000), the second refused (003)
                    string ret = BaseFirebird.Temporario("RETCTA_", ".txt");
                    // Keeps the first 112 characters, writes the 12-digit account into indexes 112
                    // to 123 and the code 000 into 124 to 126, then resumes at 127. The sum 112 +
                    // 12 + 3 = 127 keeps the line at 150 characters.
                    string aberta = linhas[1].Substring(0, 112) + "000000123456" + "000" + linhas[1].Substring(127);
                    // Only the return code at indexes 124 to 126 is replaced, so this record keeps
                    // no account.
                    string recusa = linhas[2].Substring(0, 124) + "003" + linhas[2].Substring(127);
                    // The return keeps the remittance's header and trailer, with only the layout
                    // name changed in the header.
                    File.WriteAllLines(ret, new[] { linhas[0].Replace("MCIF460", "MCIF470"), aberta, recusa, linhas[3] });
                    using (new Atendente())
                    using (frmCtaRetorn frm = new frmCtaRetorn())
                    {
                        frm.Show();
                        ctl<TextBox>(frm, "edtArquivo").Text = ret;
                        Dialogos.Chama(frm, "BtnOkClick", null, EventArgs.Empty);
                        string log = string.Join("\n", ctl<ListBox>(frm, "listLog").Items.Cast<object>());
                        // The refused record is logged with this text, while the opened one is
                        // counted as included.
                        Assert.Contains("- CPF/CNPJ inválido", log);
                        Assert.Contains("QUANTIDADE INCLUIDA:1", log);
                    }
                    // The CPF is taken from indexes 8 to 18 of the opened record, so the employee
                    // is located by CPF rather than by registration.
                    string cpf = linhas[1].Substring(8, 11);
                    // The 12-digit account 000000123456 is stored without its leading zeros.
                    Assert.Equal("123456", vlr("select CONTA_SERVI from SERVIDOR where CPF_SERVI = '" + cpf + "'"));
                    // Saving the account also stores the bank code 001 for that employee.
                    Assert.Equal("001", vlr("select BANCO_SERVI from SERVIDOR where CPF_SERVI = '" + cpf + "'"));
                }
                finally
                {
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Covers importing the schools from a CSV file, then producing the month's CSV with each
        /// employee's pay under the school linked to their section.
        /// </summary>
        [Fact]
        public void Siope_EscolasImportadas_CsvDoMesComRemuneracaoPorEscola()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                try
                {
                    string csvEsc = BaseFirebird.Temporario("escolas_", ".csv");
                    // A header line plus one school whose code is the one the sections are linked
                    // to below.
                    File.WriteAllText(csvEsc, "CODIGO;DESCRICAO\n15012345;ESCOLA MUNICIPAL TESTE\n");
                    // importEscolas asks for its file through a file window, and Arquivo is typed
                    // there.
                    using (Atendente r = new Atendente { Arquivo = csvEsc })
                        EscSiope.importEscolas();
                    // The school is found by its numeric code in ESCSIOPE.
                    Assert.Equal("ESCOLA MUNICIPAL TESTE", vlr("select DESCR_ESCOL from ESCSIOPE where CODIG_ESCOL = 15012345"));
                    // the section linked to the school, as the SIOPE list of sections saves it
                    new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn).alterBD("update SECAO set SIOPE_SECAO = 15012345");

                    string arq = BaseFirebird.Temporario("SIOPEMunicipal_", ".csv");
                    // A question whose text matches "13" is answered No and every other question
                    // Yes. Compet checks 04/2014 in the competence window, and Arquivo is typed in
                    // the save window.
                    using (Atendente r = new Atendente("13") { Compet = "04/2014", Arquivo = arq })
                        EscSiope.geraArqCSV();
                    string[] linhas = File.ReadAllLines(arq);
                    // Expects the header plus one line per employee.
                    Assert.Equal(3, linhas.Length);
                    // The header's first column holds the record type T, while each data line
                    // starts with I.
                    Assert.StartsWith("T;SEQ;MES;CPF;NOME;COD_ESCOL;DESCR_ESCOL;", linhas[0]);
                    // The month is written as 4, without a leading zero, followed by the CPF,
                    // name, school code and school description.
                    Assert.Contains("I;0;4;52998224725;ANA MARIA SOUZA;15012345;ESCOLA MUNICIPAL TESTE;", linhas[1]);
                    // The first employee's line ends with 1500 twice among its last five columns.
                    Assert.EndsWith(";1500;0;0;1500;1500", linhas[1]);
                    // The second employee's line ends with 3000 in the same places.
                    Assert.EndsWith(";3000;0;0;3000;3000", linhas[2]);
                }
                finally
                {
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Covers the MANAD payroll file with an added 13th-salary event, and the CSVs of its
        /// registers.
        /// </summary>
        [Fact]
        public void Manad_CsvsDosRegistrosEArquivoUnicoComEncerramento()
        {
            lock (BaseFirebird.Trava)
            {
                // The institution name, CNPJ and employee data checked below come from the rows
                // Abre writes.
                LegaisDados.Abre();
                try
                {
                    // the code's C:\Manad: under MONO_IOMAP the files land in C:/Manad of the working folder, made once (README)
                    Directory.CreateDirectory("C:/Manad");
                    // an advance of the 13th salary (event 11) paid in the month's payroll
                    utils.execParam("insert into ITENS_RESUMO (CODIG_RESUM, CODIG_EVENT, QUANT_EVENT, VALOR_EVENT, TIPO_EVENT) " +
                                    "select CODIG_RESUM, 11, 1, 750, 'V' from RESUMO_FOLHA where CODIG_VINCU = @p0", LegaisDados.Matric[0]);
                    // The single MANAD file is saved here through the save window; the CSVs go to
                    // the folder created above.
                    string arq = BaseFirebird.Temporario("ManadFolha_", ".txt");
                    // A question matching "remover" is answered No; Compet and Arquivo fill the
                    // competence and save windows.
                    using (Atendente r = new Atendente("remover") { Compet = "04/2014", Arquivo = arq })
                    using (frmManad frm = new frmManad())
                        frm.geraManad(false);
                    string[] linhas = File.ReadAllLines(arq);
                    // The 0000 opening record carries the institution's name and CNPJ.
                    Assert.StartsWith("0000|PREFEITURA MUNICIPAL DE EXEMPLO|11222333000181|", linhas[0]);
                    // The fifth line (index 4) is the first employee's K050, with admission
                    // 02012014, registration 1001, CPF and PIS.
                    Assert.Contains("K050|11222333000181|02012014|1001|52998224725|12345678900|", linhas[4]);
                    // Event 8 of registration 1001 in 042014, 135,00 with the D mark, appears as a
                    // whole line among the file's lines.
                    Assert.Contains("K300|11222333000181|1|1|1001|042014|8|135,00|D|3|3", linhas);
                    // the 13th salary is IRRF and social-insurance base of the 13th (2|2)
                    Assert.Contains("K300|11222333000181|1|1|1001|042014|11|750,00|P|2|2", linhas);
                    // the closing counts agree with the lines written
                    Assert.Equal("9999|" + linhas.Length, linhas[linhas.Length - 1]);
                    // The 9900 line for K300 must equal the number of K300 lines actually written.
                    Assert.Contains("9900|K300|" + linhas.Count(l => l.StartsWith("K300|")), linhas);
                    // K990 counts every line of block K, its own line included, because it also
                    // starts with K.
                    Assert.Contains("K990|" + linhas.Count(l => l.StartsWith("K")), linhas);
                    // One of the per-register CSVs written to the folder created above.
                    Assert.True(File.Exists("C:/Manad/BLOCO_K_REG_K250.csv"));
                }
                finally
                {
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Covers the SEFIP file, its comparison with the payroll, and the clearing of an invalid
        /// PIS/PASEP.
        /// </summary>
        [Fact]
        public void Sefip_ArquivoComEnderecoDoAdmitidoEValorDescontado_ComparacaoSemDiferenca_PasepInvalidoLimpo()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                try
                {
                    // One executor is reused for both updates in this test.
                    ExecBanco exec = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                    // the second worker admitted in the competence: SEFIP takes his address (record 14)
                    exec.alterBD("update SERVI_VINCU set DTADM_SERVI = '2014-04-01' where CODIG_VINCU = '" + LegaisDados.Matric[1] + "'");
                    // The SEFIP file is saved through the save window with this path.
                    string arq = BaseFirebird.Temporario("SEFIP_", ".RE");
                    // Arquivo is typed into the save window that btnOk_Click opens.
                    using (Atendente r = new Atendente { Arquivo = arq })
                    using (frmGfip frm = new frmGfip())
                    {
                        frm.Show();
                        ctl<MaskedTextBox>(frm, "edtCompet").Text = "04/2014";
                        // The competence's data is loaded first and only then generated. Calling
                        // btnOk_Click without btnCarregar_Click would have nothing loaded.
                        Dialogos.Chama(frm, "btnCarregar_Click", null, EventArgs.Empty);
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                        Assert.Contains("Arquivo gerado", r.Mensagens);
                    }
                    string[] linhas = File.ReadAllLines(arq);
                    // Every SEFIP record has a fixed width of 360 characters.
                    Assert.All(linhas, l => Assert.Equal(360, l.Length));
                    // One record 14 is written, for the worker admitted in the competence, plus
                    // one record 30 per worker.
                    Assert.Equal(new[] { "00", "10", "14", "30", "30", "90" }, linhas.Select(l => l.Substring(0, 2)).ToArray());
                    // The PIS at indexes 53 to 63 of record 14 is the second employee's.
                    Assert.Equal("10987654320", linhas[2].Substring(53, 11));
                    // The street and number from Abre, "RUA A" and "10", are joined with a space
                    // in the 50-character field at index 156.
                    Assert.Equal("RUA A 10", linhas[2].Substring(156, 50).Trim());
                    // The first employee's record 30 is found by the PIS at indexes 32 to 42.
                    string trab1 = linhas.First(l => l.StartsWith("30") && l.Substring(32, 11).Equals("12345678900"));
                    // Values are 15 digits with two implied decimals, so 150000 is 1.500,00.
                    Assert.Equal("000000000150000", trab1.Substring(167, 15));
                    // The amount at index 201, 13500, is 135,00.
                    Assert.Equal("000000000013500", trab1.Substring(201, 15));
                    // The field at index 216 repeats the 1.500,00 base.
                    Assert.Equal("000000000150000", trab1.Substring(216, 15));

                    // the comparison with the payroll finds no difference
                    using (new Atendente { Arquivo = arq })
                    using (frmCompSefip frm = new frmCompSefip("1", null, null))
                    {
                        frm.Show();
                        ctl<MaskedTextBox>(frm, "edtCompet").Text = "04/2014";
                        // Unchecked, so every worker is listed rather than only those with a
                        // difference, which gives the two rows checked below.
                        ctl<CheckBox>(frm, "chBxSoDiverg").Checked = false;
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                        DataGridView comp = ctl<DataGridView>(frm, "listComp");
                        Assert.Equal(2, comp.Rows.Count);
                        foreach (DataGridViewRow lin in comp.Rows)
                        {
                            // The cells hold doubles; a cell of another type makes the cast throw.
                            Assert.Equal(0.0, (double)lin.Cells["DIFERENCA"].Value);
                            Assert.Equal((double)lin.Cells["VALOR_FOLHA"].Value, (double)lin.Cells["VALOR_DECLARADO"].Value);
                        }
                    }

                    // an invalid PIS/PASEP is cleared, a valid one kept
                    exec.alterBD("update SERVIDOR set PASEP_SERVI = '12345678901' where CODIG_SERVI = 2");
                    // remPasepInval reports its count in a message box, which the Atendente
                    // records.
                    using (Atendente r = new Atendente())
                    {
                        // Checks the PIS/PASEP of the base's employees: the one set to 12345678901
                        // just above is cleared, and the one written by Abre is kept.
                        frmManad.remPasepInval();
                        Assert.Contains("1 PASEP foi removido!", r.Mensagens);
                    }
                    // coalesce turns the cleared value into an empty string.
                    Assert.Equal("", vlr("select coalesce(PASEP_SERVI, '') from SERVIDOR where CODIG_SERVI = 2"));
                    // The first employee's PASEP written by Abre is kept.
                    Assert.Equal("12345678900", vlr("select PASEP_SERVI from SERVIDOR where CODIG_SERVI = 1"));
                }
                finally
                {
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Covers the list of NITs. With every employee, only the invalid one is listed; with those
        /// having payroll since 05/2014, none is found.
        /// </summary>
        [Fact]
        public void ListaNit_PisInvalidoListado_SoOsComFolhaDesdeACompetencia()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                try
                {
                    // Makes the second employee's PIS/PASEP the only invalid one.
                    new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn).alterBD("update SERVIDOR set PASEP_SERVI = '12345678901' where CODIG_SERVI = 2");
                    // Folha > Meio magnético > GFIP/SEFIP > Listar todos os cadastros com NIT: all, then those with a payroll since 05/2014
                    foreach (bool desdeCompet in new[] { false, true })
                    {
                        // Filled by the Trata handler from the list window, and left null when no
                        // list window appears.
                        System.Data.DataTable lista = null;
                        // Entrada types the competence 05/2014 into the program's input window
                        // when it is asked for.
                        using (Atendente r = new Atendente { Entrada = "05/2014" })
                        {
                            // The options window gets option 2 when desdeCompet is set. The list
                            // window gives up the DataTable bound to its first grid and is closed
                            // with Cancel. Any other window returns false and falls to Atendente's
                            // own handling.
                            r.Trata = f =>
                            {
                                if (f is frmOpcoes) { ((frmOpcoes)f).rbOpcao_2.Checked = desdeCompet; f.DialogResult = DialogResult.OK; return true; }
                                if (!f.Name.Equals("frmExbRelFunc")) return false;
                                lista = (System.Data.DataTable)Atendente.todos(f).OfType<DataGridView>().First().DataSource;
                                f.DialogResult = DialogResult.Cancel;
                                return true;
                            };
                            // The main window's menu handler is invoked by name, as the menu click
                            // would.
                            Dialogos.Chama(infoBD.frmPrin, "listarTodosOsCadastrosComNITToolStripMenuItem_Click", null, EventArgs.Empty);
                            // The base's payroll is 04/2014, so asking for payroll since 05/2014
                            // finds nobody.
                            if (desdeCompet) Assert.Contains("Não foi encontrado funcionário com NIT", r.Mensagens);
                        }
                        // In that pass no list was shown, so lista is null and the checks below
                        // are skipped.
                        if (desdeCompet) continue;
                        // Only the employee with the invalid PIS/PASEP is listed.
                        Assert.Equal(1, lista.Rows.Count);
                        // CPF and NIT come formatted, and OBS names the reason for the listing.
                        Assert.Equal(new object[] { "111.444.777-35", "1.234.567.890-1", "JOSE CARLOS LIMA", "PIS/PASEP Invalido" },
                            new[] { "CPF", "NIT", "NOME", "OBS" }.Select(c => lista.Rows[0][c]).ToArray());
                    }
                }
                finally
                {
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Covers the RAIS file: a missing file name, the generated records, and an error handled
        /// as the program handles it.
        /// </summary>
        [Fact]
        public void Rais_RegistrosDeTamanhoFixo_VinculoComRemuneracaoDoMesETotais()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                try
                {
                    string arq = BaseFirebird.Temporario("RAIS_", ".txt");
                    using (Atendente r = new Atendente())
                    using (frmRais frm = new frmRais(false))
                    {
                        frm.Show();
                        Application.DoEvents();
                        // The year is typed and the file left empty, so the first call stops at
                        // validation.
                        ctl<TextBox>(frm, "edtAno").Text = "2014";
                        ctl<TextBox>(frm, "edtArquivo").Text = "";
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                        // The empty-file validation message is recorded by the Atendente.
                        Assert.Contains("Informe o arquivo da RAIS!", r.Mensagens);
                        ctl<TextBox>(frm, "edtArquivo").Text = arq;
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                        // The second call, with a file name, reports the two bonds.
                        Assert.Contains("2 vínculo(s)", r.Mensagens);
                        // an error while generating (a folder that isn't there) goes to the program's handler, as Main joins it: no wait window is left
                        ctl<TextBox>(frm, "edtArquivo").Text = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "RAIS.txt");
                        // The handler is invoked through reflection, so its exception arrives
                        // wrapped in TargetInvocationException. The inner exception is passed to
                        // TrataExp as a thread exception event.
                        try { Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty); }
                        catch (System.Reflection.TargetInvocationException e) { frmPrincipal.TrataExp(frm, new System.Threading.ThreadExceptionEventArgs(e.InnerException)); }
                        // The error window's text is recorded.
                        Assert.Contains("Mensagem de Erro", r.Mensagens);
                        // No wait window may remain visible after the error.
                        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmAguarde && f.Visible);
                    }
                    string[] linhas = File.ReadAllLines(arq);
                    // Every RAIS record has a fixed width of 551 characters.
                    Assert.All(linhas, l => Assert.Equal(551, l.Length));
                    // The record type at index 22 runs 0, 1, one 2 per bond, then 9.
                    Assert.Equal(new[] { "0", "1", "2", "2", "9" }, linhas.Select(l => l.Substring(22, 1)).ToArray());
                    // Each record starts with its six-digit sequence number, from 000001 to
                    // 000005.
                    Assert.Equal(new[] { "000001", "000002", "000003", "000004", "000005" }, linhas.Select(l => l.Substring(0, 6)).ToArray());
                    // Indexes 6 to 21 carry the institution's CNPJ followed by 00 on every record.
                    Assert.All(linhas, l => Assert.Equal("1122233300018100", l.Substring(6, 16)));
                    // The first employee's record 2 is found by the PIS at indexes 23 to 33.
                    string ana = linhas.First(l => l.Substring(22, 1) == "2" && l.Substring(23, 11) == "12345678900");
                    // The name field is 52 characters from index 34.
                    Assert.Equal("ANA MARIA SOUZA", ana.Substring(34, 52).Trim());
                    // The CPF sits at indexes 102 to 112.
                    Assert.Equal("52998224725", ana.Substring(102, 11));
                    // The admission date is written as ddMMyyyy at index 126.
                    Assert.Equal("02012013", ana.Substring(126, 8));
                    // remuneration of April (fourth month) and the other months empty
                    Assert.Equal("000150000", ana.Substring(162 + 3 * 9, 9));
                    // January, at index 162, is zero.
                    Assert.Equal("000000000", ana.Substring(162, 9));
                    // The trailer carries 000001 and 000002 at indexes 23 to 34.
                    Assert.Equal("000001000002", linhas[4].Substring(23, 12));
                }
                finally
                {
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Covers the DIRF file: its header, responsible, declarant and income code, plus each
        /// beneficiary's monthly income and withholding lines.
        /// </summary>
        [Fact]
        public void Dirf_ArquivoDaDeclaracaoComRendimentosMensaisERetencoes()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                try
                {
                    string arq = BaseFirebird.Temporario("DIRF_", ".txt");
                    // frmDirf takes the table by reference; null is passed here.
                    System.Data.DataTable tbl = null;
                    using (Atendente r = new Atendente { Arquivo = arq })
                    using (frmDirf frm = new frmDirf(false, ref tbl, ""))
                    {
                        frm.Show();
                        // The calendar year 2014 is typed in the form.
                        ctl<NumericUpDown>(frm, "edtExercicio").Value = 2014;
                        // Arquivo answers the save window this handler opens.
                        Dialogos.Chama(frm, "btnArqDirf_Click", null, EventArgs.Empty);
                        Assert.Contains("Arquivo da DIRF gerado", r.Mensagens);
                    }
                    string[] linhas = File.ReadAllLines(arq);
                    // The header carries 2015, then the calendar year 2014 typed above.
                    Assert.StartsWith("Dirf|2015|2014|N||", linhas[0]);
                    Assert.StartsWith("RESPO|52998224725|ANA MARIA SOUZA|", linhas[1]);
                    Assert.StartsWith("DECPJ|11222333000181|PREFEITURA MUNICIPAL DE EXEMPLO|2|52998224725|", linhas[2]);
                    Assert.Equal("IDREC|0561|", linhas[3]);
                    // IndexOf gives -1 when the line is missing, so this check also proves that
                    // the beneficiary block exists after the header block.
                    int ana = Array.IndexOf(linhas, "BPFDEC|52998224725|ANA MARIA SOUZA||");
                    Assert.True(ana > 3);
                    // The line right after the beneficiary holds the monthly income 150000, in
                    // cents without a separator: 1.500,00.
                    Assert.Equal("RTRT||||150000||||||||||", linhas[ana + 1]);
                    // The line after that holds 13500, which is 135,00.
                    Assert.Equal("RTPO||||13500||||||||||", linhas[ana + 2]);
                    int jose = Array.IndexOf(linhas, "BPFDEC|11144477735|JOSE CARLOS LIMA||");
                    // The second employee's first RTIRF after his block holds 6617, which is
                    // 66,17. The same value appears in the Cédula C below.
                    Assert.Equal("RTIRF||||6617||||||||||", linhas.Skip(jose).First(l => l.StartsWith("RTIRF")));
                    Assert.Equal("FIMDirf|", linhas[linhas.Length - 1]);
                }
                finally
                {
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Covers the Cédula C PDF: monthly income, the per diems of an order, the withholding, and
        /// the exempt portion over 65 years.
        /// </summary>
        [Fact]
        public void CedulaC_PdfComRendimentosDiariasPensaoPorDependenteEParcelaIsentaDos65Anos()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                try
                {
                    // the year's fixed data of the statement, as frmCadDadFixCedC saves it (another institution's first)
                    outraInstituicao();
                    // The fixed data of institution 1, whose responsible must appear; the fixed
                    // data of institution 2 is written just before.
                    DadFixoCedC fixo = new DadFixoCedC();
                    fixo.AnoCalend.Value = "2014"; fixo.ChavInsti.Value = "1"; fixo.DatCed.Value = "27/02/2015"; fixo.RespCed.Value = "ANA MARIA SOUZA";
                    fixo.inserir();
                    // a per-diem order of the year for the first employee
                    Portaria port = new Portaria();
                    // Each pair is assigned by field name. The value 120,00 times the quantity 2
                    // gives the 240,00 checked below.
                    foreach (object[] c in new[] { new object[] { "CODIG_PORTA", 1 }, new object[] { "EXERC_PORTA", "2014" }, new object[] { "DATAS_PORTA", "15/04/2014" },
                                                   new object[] { "VALOR_PORTA", 120.0 }, new object[] { "QUANT_PORTA", 2.0 }, new object[] { "CODIG_VINCU", LegaisDados.Matric[0] },
                                                   new object[] { "SITUA_PORTA", "1" }, new object[] { "DESTI_PORTA", "BELEM" } })
                        port.fieldByName((string)c[0]).Value = c[1];
                    // The order is saved with the year 2014 and the first employee's registration.
                    port.inserir();
                    // retired bonds (type 5); the second employee 74 years old in 2014: the exempt portion of the month
                    // is his 3.000,00 up to the limit of the IRRF table of 2014 (1.787,77), the rest stays taxable
                    ExecBanco exBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                    // Every section's bond type is changed.
                    exBco.alterBD("update SETOR set CODIG_RPMST = 5");
                    // A birth date of 1940-01-01 makes the second employee 74 in 2014.
                    exBco.alterBD("update SERVIDOR set DTNAS_SERVI = '1940-01-01' where CODIG_SERVI = 2");
                    // impCedCPDF writes CedulaC.pdf beside the program. Deleting it first means
                    // that TextoPdf reads the file made in this run.
                    string pdf = Path.Combine(Application.StartupPath, "CedulaC.pdf");
                    File.Delete(pdf);
                    // Entrada types the year 2014 where the report asks for it.
                    using (Atendente r = new Atendente { Entrada = "2014" })
                        new Relatorio().impCedCPDF("", null);
                    string txt = LegaisDados.TextoPdf(pdf);
                    Assert.Contains("ANA MARIA SOUZA", txt);
                    Assert.Contains("Rendimentos do trabalho assalariado", txt);
                    // The first employee's monthly income.
                    Assert.Contains("1.500,00", txt);
                    // The per diems: 120,00 × 2 = 240,00.
                    Assert.Contains("240,00", txt);
                    Assert.Contains("JOSE CARLOS LIMA", txt);
                    // The second employee's IRRF, matching the RTIRF 6617 of the DIRF test.
                    Assert.Contains("66,17", txt);
                    Assert.Contains("1.787,77", txt);
                    // The taxable rest: 3.000,00 − 1.787,77 = 1.212,23.
                    Assert.Contains("1.212,23", txt);
                    // The other institution's responsible, written by outraInstituicao, must not
                    // appear.
                    Assert.DoesNotContain("CARLOS ALBERTO NUNES", txt);
                }
                finally
                {
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>The Cédula C fixed data of 2014 of another institution (key 2) of the base.</summary>
        private static void outraInstituicao()
        {
            // Written before institution 1's data, so the tests can check that only institution
            // 1's fixed data is used.
            DadFixoCedC fixo = new DadFixoCedC();
            fixo.AnoCalend.Value = "2014"; fixo.ChavInsti.Value = "2"; fixo.DatCed.Value = "10/03/2015"; fixo.RespCed.Value = "CARLOS ALBERTO NUNES";
            fixo.inserir();
        }

        /// <summary>Procedimentos > Envio da Cédula C: the sheet and year typed, Enviar; the texts shown.</summary>
        private static string enviaCedulaC(string planilha)
        {
            // The messages are read before the using ends; disposing the Atendente stops its
            // timer.
            using (Atendente r = new Atendente())
            using (frmPortalCedC frm = new frmPortalCedC(2014, planilha))
            {
                frm.Show();
                Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                return r.Mensagens;
            }
        }

        /// <summary>Popup "Remover do portal > Cédulas C" of the main window, the year typed; the texts shown.</summary>
        private static string removeCedulaC()
        {
            // Entrada answers the input window that asks for the year.
            using (Atendente r = new Atendente { Entrada = "2014" })
            {
                Dialogos.Chama(infoBD.frmPrin, "popRemCedC_Click", null, EventArgs.Empty);
                return r.Mensagens;
            }
        }

        /// <summary>
        /// Covers the mail-merge sheet and its sending to the portal in both ways: an Access file
        /// in a web folder when listBD.xml names a portal for the CNPJ, and MySQL rows when it does
        /// not. Each way ends with removal through the menu.
        /// </summary>
        [Fact]
        public void CedulaC_MalaDiretaEnviadaAoPortal_AccessNaPastaWebOuLinhasMySQL_RemovidaPeloMenu()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                try
                {
                    // Copies the portal's URL, service and password settings from the shipped
                    // configura.xml.
                    LegaisDados.Config("url_cfFolWeb", "servCedulac", "passBancoWeb");
                    outraInstituicao();
                    DadFixoCedC fixo = new DadFixoCedC();
                    fixo.AnoCalend.Value = "2014"; fixo.ChavInsti.Value = "1"; fixo.DatCed.Value = "27/02/2015"; fixo.RespCed.Value = "ANA MARIA SOUZA";
                    fixo.inserir();
                    // the statements' mail-merge sheet (ModelPers.gerMalCedC, Word not opened)
                    ModelPers mod = new ModelPers { SoSalvaArq = true };
                    // A minimal RTF model is given as the model's bytes.
                    mod.ModelDc.CodBinario = System.Text.Encoding.Default.GetBytes(@"{\rtf1 CEDULA C\par}");
                    using (new Atendente { Entrada = "2014" })
                        mod.gerMalCedC("");
                    string planilha = Path.Combine(Application.StartupPath, "MalaDiretaN.xls");
                    // The sheet holds one row per employee of the base.
                    Assert.Equal(2, ModelPers.getTblExcel(planilha).Rows.Count);

                    // an institution with its own portal in listBD.xml: CedulaC.mdb, made from the empty Access template the
                    // program fetches from the web at start (ajustAtualiz), goes to the year's folder on the web
                    string listBD = Path.Combine(Application.StartupPath, "listBD.xml");
                    // The table and column names are the ones the program reads from listBD.xml.
                    // Each value is stored through Funcao.getEncript.
                    System.Data.DataTable bases = new System.Data.DataTable("MULTI_BANCO");
                    foreach (string c in new[] { "DESCR_DIRET", "DESCR_SGDB", "OBSER_DIRET", "CNPJ_INSTI", "URL_PORTAL" })
                        bases.Columns.Add(c);
                    // The row ties the base's path and the institution's CNPJ to a portal URL.
                    bases.Rows.Add(Funcao.getEncript(infoBD.ObjConexao.Path), Funcao.getEncript("FIREBIRD"), Funcao.getEncript("FOLHA"),
                        Funcao.getEncript(LegaisDados.Cnpj), Funcao.getEncript("http://localhost:1889/wc/cfFolWeb.asmx"));
                    System.Data.DataSet dsBases = new System.Data.DataSet();
                    dsBases.Tables.Add(bases);
                    dsBases.WriteXml(listBD);
                    // Removing this row makes ajustAtualiz fetch the template again.
                    new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn).alterBD("delete from ATUALIZA where ARQUI_ATUAL = 'Auxiliar.mdb'");
                    using (new Atendente())
                        Dialogos.Chama(infoBD.frmPrin, "ajustAtualiz");
                    // The row is back, so the template was fetched.
                    Assert.Equal("1", vlr("select count(*) from ATUALIZA where ARQUI_ATUAL = 'Auxiliar.mdb'"));
                    // With listBD.xml in place, the sending goes by files.
                    Assert.Contains("Arquivos enviados com sucesso", enviaCedulaC(planilha));
                    string msg = "";
                    // The folder into which the sent file is fetched back.
                    string dirWeb = BaseFirebird.Temporario("cedc_");
                    // msg is used as the failure text if the fetch fails.
                    Assert.True(new auxFolWeb().buscArqByte("CedulaC.mdb", "2014", dirWeb, false, ref msg), msg);
                    System.Data.DataTable ced = utils.getDataSetAccess(dirWeb + "\\CedulaC.mdb", "select * from CEDULAC").Tables[0];
                    // The CPFs are sorted before comparing, so the order in the table does not
                    // matter.
                    Assert.Equal(new[] { "11144477735", "52998224725" }, ced.Rows.Cast<System.Data.DataRow>().Select(l => l["CPF"].ToString()).OrderBy(c => c));
                    // The responsible in DADFIXO comes from institution 1's fixed data.
                    Assert.Equal("ANA MARIA SOUZA", utils.getDataSetAccess(dirWeb + "\\CedulaC.mdb", "select * from DADFIXO").Tables[0].Rows[0]["RESPO_CEDUL"]);
                    // The removal reports one file removed.
                    Assert.Contains("1 arquivo(s) removido(s)", removeCedulaC());
                    using (new Atendente())
                        Assert.False(new auxFolWeb().buscArqByte("CedulaC.mdb", "2014", dirWeb, false, ref msg));

                    // no portal of its own: the rows of the portal's MySQL base (cedulac), replaced on each sending
                    File.Delete(listBD);
                    // Without listBD.xml, the same sending writes rows to the portal's MySQL base.
                    Assert.Contains("Dados enviados com sucesso", enviaCedulaC(planilha));
                    // The connection to the portal's local MySQL base.
                    Conexao web = new Conexao(Conexao.Banco.MySQL, "cedulac", "127.0.0.1", "cedulac", "cedulac");
                    System.Data.IDbConnection cn = web.getConexao();
                    // The same count is run before and after the removal.
                    string sql = "select count(*) from CEDULA where CNPJ_RESPO = '" + LegaisDados.Cnpj + "'";
                    Assert.Equal("2", web.getDataSet(sql, ref cn).Tables[0].Rows[0][0].ToString());
                    // The stored fixed data must hold institution 1's responsible and not
                    // institution 2's.
                    string dadFixo = web.getDataSet("select VALOR_DADFX from CAMPOS_CEDULA where CNPJ_INSTI = '" + LegaisDados.Cnpj + "'", ref cn).Tables[0].Rows[0][0].ToString();
                    Assert.Contains("ANA MARIA SOUZA", dadFixo);
                    Assert.DoesNotContain("CARLOS ALBERTO NUNES", dadFixo);
                    Assert.Contains("Competência removida com sucesso", removeCedulaC());
                    // The removal leaves no rows for the CNPJ.
                    Assert.Equal("0", web.getDataSet(sql, ref cn).Tables[0].Rows[0][0].ToString());
                    // The MySQL connection is closed here; infoBD.Conn is closed in finally.
                    cn.Close();
                }
                finally
                {
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Checks that after the mail merge the model's file holds the model's bytes unchanged and
        /// can be read by another reader.
        /// </summary>
        [Fact]
        public void CedulaC_MalaDiretaDeixaOModeloGravadoEFechadoParaOWord()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                try
                {
                    ModelPers mod = new ModelPers { SoSalvaArq = true };
                    mod.ModelDc.CodBinario = System.Text.Encoding.Default.GetBytes(@"{\rtf1 CEDULA C\par}");
                    // gerMalCedC writes the model to pathArqWord. The file is then read with
                    // File.ReadAllText, which would throw if it were still held open.
                    using (new Atendente { Entrada = "2014" })
                        mod.gerMalCedC("");
                    // the model's file, as the model screen reads it back (Clonar) or Word opens it
                    Assert.Equal(@"{\rtf1 CEDULA C\par}", File.ReadAllText(mod.pathArqWord));
                }
                finally
                {
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Covers the TCM staff file of the chosen competence, the RES02 file, and the sheet of
        /// temporary contracts.
        /// </summary>
        [Fact]
        public void Tcm_ArquivoDePessoalDasCompetenciasEscolhidas_EventosRes02_PlanilhaDosContratados()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                try
                {
                    string arq = BaseFirebird.Temporario("TCM_", ".txt");
                    // Compet checks 04/2014 in the competence window, and Arquivo is typed in the
                    // save window.
                    using (Atendente r = new Atendente { Compet = "04/2014", Arquivo = arq })
                    using (frmTcm frm = new frmTcm())
                    {
                        frm.Show();
                        Application.DoEvents();
                        ctl<MaskedTextBox>(frm, "edtCompet").Text = "04/2014";
                        // The staff file is chosen among the form's options.
                        ctl<RadioButton>(frm, "rbArq_Pessoal").Checked = true;
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                        Assert.Contains("Arquivo gerado", r.Mensagens);
                    }
                    string[] linhas = File.ReadAllLines(arq);
                    // Expects the header plus one line per employee.
                    Assert.Equal(3, linhas.Length);
                    // The line carries registration, CPF, name and admission date as dd/MM/yyyy.
                    Assert.StartsWith("1001;52998224725;ANA MARIA SOUZA;02/01/2013;", linhas[1]);
                    // Commas become dots, so the check holds with either decimal separator: 1500
                    // gross, 135 discount and 1500 − 135 = 1365 net.
                    Assert.EndsWith(";1500.00;135.00;1365.00", linhas[1].Replace(",", "."));

                    string res02 = BaseFirebird.Temporario("TCMRes02_", ".txt");
                    using (new Atendente { Entrada = "04/2014", Arquivo = res02 })
                        frmTcm.gerTCMRes02_2015();
                    // The second employee's line, registration 1002, carries a ";D;" field.
                    Assert.Contains(File.ReadAllLines(res02), l => l.StartsWith("1002;11144477735;JOSE CARLOS LIMA;") && l.Contains(";D;"));

                    // the temporary contracts' sheet: the bond type of the employees made temporary
                    new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn).alterBD("update SETOR set CODIG_RPMST = 3");
                    string xls = BaseFirebird.Temporario("ContratadosTCM_", ".xls");
                    // Entrada answers with the date 31/12/2014 where the sheet asks for one.
                    using (Atendente r = new Atendente { Compet = "04/2014", Arquivo = xls, Entrada = "31/12/2014" })
                        new Relatorio().gerPlanContrTCM("1", true);
                    // The sheet is read back as a table.
                    System.Data.DataTable plan = ModelPers.getTblExcel(xls);
                    // Any cell holding the first employee's name is enough.
                    Assert.Contains(plan.Rows.Cast<System.Data.DataRow>(), l => l.ItemArray.Any(c => c.ToString().Contains("ANA MARIA SOUZA")));
                }
                finally
                {
                    infoBD.Conn.Close();
                }
            }
        }
    

        /// <summary>
        /// Covers the TCM annex II PDF, the SIAP list of contracts with their acts saved, and the
        /// menu check of a contract's validation key.
        /// </summary>
        [Fact]
        public void Tcm_AnexoIIEmPdf_ContratadosDoSiapGravados_ChaveDoContratoValidada()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                try
                {
                    // the employees' bond type made temporary; the second admitted in the competence
                    ExecBanco exBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                    // Every employee's bond type is changed; only registration 1002 is admitted in
                    // the competence.
                    exBco.alterBD("update SETOR set CODIG_RPMST = 3");
                    exBco.alterBD("update SERVI_VINCU set DTADM_SERVI = '2014-04-01' where CODIG_VINCU = '1002'");
                    // option 2 of Folha > TCM > Planilha dos contratados: the annex beside the offered sheet name
                    string pdf = Path.Combine(Environment.CurrentDirectory, "ContratadosTCMAnexoII.pdf");
                    // The PDF is deleted so that TextoPdf reads this run's output.
                    File.Delete(pdf);
                    // Option 2 writes the annex PDF in the working folder.
                    using (new Atendente { Compet = "04/2014", Entrada = "31/12/2014" })
                        new Relatorio().gerPlanContrTCM("2", true);
                    // The PDF text is read back through pdftotext.
                    string txt = LegaisDados.TextoPdf(pdf);
                    Assert.Contains("ANEXO II", txt);
                    // the total of the two contracts, 1.500,00 and 3.000,00, in figures and in words
                    Assert.Contains("R$ 4.500,00 (quatro mil e quinhentos reais)", txt);
                    // Whitespace in the PDF layout is matched loosely; the CPF is formatted with
                    // dots and a dash.
                    Assert.Matches(@"01\s+ANA MARIA SOUZA\s+529\.982\.247-25", txt);

                    // SIAP: the contracts admitted in the competence, the act's data typed in the list and saved
                    bool editou = false;
                    // Set by Trata to the grid's DataTable, which is checked after the window
                    // closes.
                    System.Data.DataTable grade = null;
                    using (Atendente r = new Atendente { Compet = "04/2014", Entrada = "31/12/2014" })
                    {
                        // The options window gets option 3. The contracts window is edited once:
                        // all rows get a reason and an act date, then save and close are posted.
                        // On later passes the same window is left alone by returning true. Any
                        // other window falls to Atendente's own handling.
                        r.Trata = f =>
                        {
                            if (f is frmOpcoes3) { ((frmOpcoes3)f).rbOpcao_3.Checked = true; f.DialogResult = DialogResult.OK; return true; }
                            if (!(f is frmListContrTemp) || editou) return f is frmListContrTemp;
                            editou = true;
                            grade = (System.Data.DataTable)ctl<DataGridView>(f, "listContr").DataSource;
                            foreach (System.Data.DataRow l in grade.Rows) { l["MOTIV_CONTR"] = "1"; l["DATA_ATO"] = "02/04/2014"; }
                            // BeginInvoke runs the save and the Cancel after this timer tick
                            // returns, inside the window's modal loop, so saving can show its
                            // message box and have it answered on a later tick.
                            f.BeginInvoke((Action)(() => { Dialogos.Chama(f, "btnSalvar_Click", null, EventArgs.Empty); f.DialogResult = DialogResult.Cancel; }));
                            return true;
                        };
                        // Option 3 lists the contracts for the SIAP.
                        new Relatorio().gerPlanContrTCM("3", false);
                        Assert.Contains("1 contrato(s) atualizado(s)", r.Mensagens);
                    }
                    // Only the contract admitted in the competence is listed.
                    Assert.Equal(1, grade.Rows.Count);
                    Assert.Equal("JOSE CARLOS LIMA", grade.Rows[0]["NOMES_SERVI"]);
                    // The saved reason is found by registration 1002.
                    Assert.Equal("1", vlr("select MOTIV_CONTR from SERVI_VINCU_SIAP where CODIG_VINCU = '1002'"));

                    // the validation key printed on the contract (CODIGO_VALIDACAO), checked from the menu
                    string chave = ServiVincul.getAssDigContr(new DateTime(2014, 4, 1), 2);
                    // The valid key is sent in lower case, so accepting it shows that the check
                    // ignores case.
                    foreach (string c in new[] { chave.ToLower(), "0000-0000-0000-0000" })
                        using (Atendente r = new Atendente { Entrada = c })
                        {
                            // The main window's menu handler asks for the key through the input
                            // window.
                            Dialogos.Chama(infoBD.frmPrin, "validarAssinaturaDigitalDeContratoTemporárioToolStripMenuItem_Click", null, EventArgs.Empty);
                            // The valid key shows the registration, name and admission date on
                            // separate lines.
                            Assert.Contains(c == chave.ToLower() ? "Matrícula: 1002\nNome: JOSE CARLOS LIMA\nAdmissão: 01/04/2014" : "A Chave informada é inválida", r.Mensagens);
                        }

                    // the institution's expense officer with no staff registration (the unit has no manager): the annex is
                    // still made, with the officer left blank
                    utils.execParam("update INSTITUICAO set ORDEN_INSTI = @p0", "9999");
                    // The PDF is deleted so that TextoPdf reads this run's output.
                    File.Delete(pdf);
                    // The annex is generated again after INSTITUICAO's ORDEN_INSTI is set to 9999.
                    using (new Atendente { Compet = "04/2014", Entrada = "31/12/2014" })
                        new Relatorio().gerPlanContrTCM("2", true);
                    // The annex is still written, and its second contract line numbered 02 is the
                    // second employee.
                    Assert.Matches(@"02\s+JOSE CARLOS LIMA", LegaisDados.TextoPdf(pdf));
                }
                finally
                {
                    infoBD.Conn.Close();
                }
            }
        }
    }
}
