/*
 * Drives the program's spreadsheet, Access and dBase readers and writers end to end. Each test
 * builds its input on disk (an NPOI workbook, a DataTable or a hand-written DBF), calls the
 * program's routine directly or through a form handler, and reads the result back. Every test
 * holds BaseFirebird.Trava for its whole body, because the tests share the static connection in
 * infoBD and the one base kept in baseComTabelas. A Dialogos instance is opened around the calls,
 * and its Mensagens is asserted empty afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Folha.classes;
using Folha.forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Folha.Tests
{
    /// <summary>Spreadsheets and Access files through the program's OleDb calls (the Jet/ACE stand-in).</summary>
    public class OleDbTests
    {
        /// <summary>
        /// Path of the base built by the first conectaBase call. Later tests reconnect to that same
        /// file instead of building the tables again. It is static, so it lives for the whole run
        /// and each test sees rows that earlier ones wrote.
        /// </summary>
        private static string baseComTabelas;

        /// <summary>A base with the program's tables (made once for these tests), joined to infoBD.</summary>
        private static void conectaBase()
        {
            // The path is stored only after atuaBD returns. If building the tables throws, the
            // next test starts a new base instead of reusing a half-built one.
            if (baseComTabelas == null)
            {
                BaseFirebird.Conecta(BaseFirebird.NovaBase());
                infoBD.atuaBD(0, new Configuracao().ExecBco);
                baseComTabelas = infoBD.ObjConexao.Path;
            }
            else
                BaseFirebird.Conecta(baseComTabelas);
        }

        /// <summary>
        /// A fresh temporary folder named with the oledb_ prefix; CreateDirectory does nothing if
        /// the folder already exists.
        /// </summary>
        private static string pasta()
        {
            string dir = BaseFirebird.Temporario("oledb_");
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Builds an .xlsx in memory with one sheet, Plan1, and one row per array. Row 0 is always
        /// written as text, so headers stay names. In later rows a value that invariant
        /// double.TryParse accepts becomes a numeric cell and anything else a text cell: "3"
        /// becomes 3.0 and "01/05/2014" stays text. With no rows the result is a workbook whose
        /// Plan1 is empty.
        /// </summary>
        private static byte[] pastaExcel(params string[][] linhas)
        {
            var wb = new XSSFWorkbook();
            ISheet plan = wb.CreateSheet("Plan1");
            for (int r = 0; r < linhas.Length; r++)
            {
                IRow lin = plan.CreateRow(r);
                for (int c = 0; c < linhas[r].Length; c++)
                {
                    // A null entry leaves the cell out entirely, which is how the second row's CPF
                    // reaches the grid as DBNull in the readmission test.
                    if (linhas[r][c] == null) continue;
                    double n;
                    if (r > 0 && double.TryParse(linhas[r][c], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out n))
                        lin.CreateCell(c).SetCellValue(n);
                    else
                        lin.CreateCell(c).SetCellValue(linhas[r][c]);
                }
            }
            using (var ms = new MemoryStream())
            {
                wb.Write(ms);
                return ms.ToArray();
            }
        }

        [Fact]
        public void ReadmissaoEmMassa_LeAPlanilhaDoUsuarioParaAGrade()
        {
            // Serializes this test with every other test that takes the same lock on the shared
            // base and forms.
            lock (BaseFirebird.Trava)
            {
                string arq = Path.Combine(pasta(), "readmissao.xlsx");
                File.WriteAllBytes(arq, pastaExcel(
                    new[] { "NOVA_ADMISSAO", "NOME", "CPF", "CARGO_CODIGO", "SECRETARIA_CODIGO", "SETOR_CODIGO", "VINCULO_CODIGO" },
                    new[] { "01/05/2014", "ANA LIMA", "11144477735", "3", "1", "2", "1" },
                    new[] { "01/05/2014", "JOSE SILVA", null, "4", "1", "2", "1" }));
                using (var dlg = new Dialogos())
                using (var frm = new frmAdmMassa())
                {
                    // FPathExcel is private, so reflection sets the path that carrList reads.
                    typeof(frmAdmMassa).GetField("FPathExcel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(frm, arq);
                    Dialogos.Chama(frm, "carrList");
                    var grade = (DataGridView)frm.Controls.Find("listServidor", true)[0];
                    Assert.Equal("", dlg.Mensagens);
                    // Two records from three sheet rows: the header row becomes the column names,
                    // not a record.
                    Assert.Equal(2, grade.Rows.Count);
                    Assert.Equal("ANA LIMA", grade.Rows[0].Cells["NOME"].Value.ToString());
                    Assert.Equal("11144477735", grade.Rows[0].Cells["CPF"].Value.ToString());
                    Assert.Equal("JOSE SILVA", grade.Rows[1].Cells["NOME"].Value.ToString());
                    // The CPF cell that pastaExcel left out arrives as DBNull, not as an empty
                    // string.
                    Assert.Equal(DBNull.Value, grade.Rows[1].Cells["CPF"].Value);
                    // The code was stored as a numeric cell, so it is compared as a number.
                    Assert.Equal(4.0, Convert.ToDouble(grade.Rows[1].Cells["CARGO_CODIGO"].Value));
                    Assert.EndsWith("(2 registros)", frm.Text);

                    // the standard sheet the form itself writes (btnFiltFunc: getExcelTbl, XML Spreadsheet) reads back too
                    var padrao = new DataTable();
                    // The table copies the grid's column names, minus OBSERVACAO, as untyped
                    // columns; the row below must give one value per column in that order.
                    foreach (DataGridViewColumn c in grade.Columns)
                        if (c.Name != "OBSERVACAO") padrao.Columns.Add(c.Name);
                    padrao.Rows.Add("01/06/2014", "MARIA SOUZA", "22233344405", "5", "1", "2", "1");
                    // getExcelTbl returns the path of the file it wrote, and that path is fed to
                    // carrList in the same way.
                    string xml = ModelPers.getExcelTbl(padrao, Path.Combine(Path.GetDirectoryName(arq), "Readmissao.xls"), false, "", true, null);
                    typeof(frmAdmMassa).GetField("FPathExcel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(frm, xml);
                    Dialogos.Chama(frm, "carrList");
                    // One row, so a second carrList replaces the grid's contents instead of adding
                    // to the two earlier rows.
                    Assert.Equal(1, grade.Rows.Count);
                    Assert.Equal("MARIA SOUZA", grade.Rows[0].Cells["NOME"].Value.ToString());
                }
            }
        }

        [Fact]
        public void MalaDiretaDosRecibos_GravaAPlanilhaELeDeVolta()
        {
            lock (BaseFirebird.Trava)
            {
                conectaBase();
                // the blank workbook the program fetches once from the vendor and keeps in ATUALIZA
                byte[] vazio = pastaExcel();
                // The empty workbook is saved in the base under ExcelVazio.xlsx, with its byte
                // count given as text.
                infoBD.gravAtual(vazio, "ExcelVazio.xlsx", "", vazio.Length.ToString(), true);

                var recibos = new DataTable();
                foreach (string c in new[] { "NUMER", "CPF", "FAVORECIDO", "BRUTO", "PREVID", "IRRF", "ISS", "OUTDESC", "LIQUIDO",
                    "ENDERECO", "BAIRRO", "CIDADE", "UF", "TELEFONE", "HISTORICO1", "HISTORICO2", "LIQUI_EXTENSO" })
                    recibos.Columns.Add(c);
                // Amounts are pt-BR text such as "1.000,00" and are compared as strings after the
                // round trip, so writer and reader must not turn them into numbers. The apostrophe
                // in the second row must also survive.
                recibos.Rows.Add("1", "111.444.777-35", "ANA LIMA", "1.000,00", "110,00", "0,00", "50,00", "0,00", "840,00",
                    "RUA A, 10", "CENTRO", "PALMAS", "TO", "", "SERVICO PRESTADO", "", "oitocentos e quarenta reais");
                recibos.Rows.Add("2", "222.333.444-05", "JOSE O'HARA", "500,00", "55,00", "0,00", "25,00", "0,00", "420,00",
                    "RUA B, 20", "SUL", "PALMAS", "TO", "3215-0000", "PINTURA", "", "quatrocentos e vinte reais");

                string arq = Path.Combine(pasta(), "RecibosMalaDireta.xls");
                using (var dlg = new Dialogos())
                {
                    // Asked for an .xls, the writer returns the path it actually wrote, with the
                    // extension changed to .xlsx.
                    string gravado = ModelPers.getExcelTblOleDb(recibos, "", arq, false, "");
                    Assert.Equal("", dlg.Mensagens);
                    Assert.Equal(Path.ChangeExtension(arq, ".xlsx"), gravado);

                    string plan = "";
                    // plan starts empty and comes back holding the sheet that was read, in OleDb's
                    // Name$ form, matching the Plan1 that pastaExcel created.
                    DataTable lida = ModelPers.getTblExcelByOleDB(gravado, ref plan);
                    Assert.Equal("Plan1$", plan);
                    Assert.Equal(recibos.Columns.Count, lida.Columns.Count);
                    Assert.Equal(2, lida.Rows.Count);
                    // Every cell of both rows is compared as text, by column name.
                    for (int r = 0; r < 2; r++)
                        foreach (DataColumn c in recibos.Columns)
                            Assert.Equal(recibos.Rows[r][c.ColumnName].ToString(), lida.Rows[r][c.ColumnName].ToString());
                }
            }
        }
    
        [Fact]
        public void Margem_GravaOAccessDoEnvioELeDeVolta()
        {
            lock (BaseFirebird.Trava)
            {
                conectaBase();
                // the empty Access base the program fetches once from the vendor (an empty file is an empty base)
                infoBD.gravAtual(new byte[0], "Auxiliar.mdb", "", "0", true);

                // frmMargem.btnOk_Click: the grid's rows go into MENSAL of margem.mdb before the upload
                var margens = new DataTable();
                foreach (string c in new[] { "MATRICULA", "CPF", "NOME", "MARGEM", "UTILIZ" })
                    margens.Columns.Add(c);
                margens.Rows.Add("101", "11144477735", "ANA LIMA", "300,00", "120,50");
                margens.Rows.Add("102", "22233344405", "JOSE D'ARC", "Indisponível", "0,00");
                string mdb = Path.Combine(pasta(), "margem.mdb");
                using (var dlg = new Dialogos())
                {
                    // getAccessVazio must create the .mdb at that path and report success before
                    // any table is written.
                    Assert.True(DadFixoCedC.getAccessVazio(mdb, true));
                    utils.setTblAcess(mdb, margens, "MENSAL");
                    // The same rows are written twice. The query below finds two rows for bond
                    // 102, so a second call adds to MENSAL rather than recreating it.
                    utils.setTblAcess(mdb, margens, "MENSAL");
                    Assert.Equal("", dlg.Mensagens);
                }
                // Both matching rows are the same record, so the order by cannot change which
                // values the two assertions below see.
                DataSet lido = utils.getDataSetAccess(mdb, "select * from MENSAL where NOME like 'JOSE%' order by MATRICULA");
                Assert.Equal(2, lido.Tables[0].Rows.Count);
                Assert.Equal("JOSE D'ARC", lido.Tables[0].Rows[0]["NOME"]);
                // The value was written as Indisponível and comes back without the accent.
                Assert.Equal("Indisponivel", lido.Tables[0].Rows[1]["MARGEM"]);
                // A query on a table that does not exist yields a DataSet with no tables rather
                // than an exception.
                Assert.Equal(0, utils.getDataSetAccess(mdb, "select * from TABELA_QUE_NAO_HA").Tables.Count);
            }
        }

        /// <summary>A dBase III table (text fields), as the old payroll system left them; "*" in a record's first position marks it deleted.</summary>
        private static void tabelaDbf(string arq, string[] campos, int[] tams, params string[][] regs)
        {
            // Code page 850 stores one byte per character, so a 13-letter accented description
            // takes 13 bytes and fits its field width.
            var cp850 = System.Text.Encoding.GetEncoding(850);
            // Record length is 1 for the deletion flag plus every field width; for LOCTRAB that is
            // 1 + 5 + 30 = 36.
            int tamReg = 1;
            foreach (int t in tams) tamReg += t;
            var b = new MemoryStream();
            var h = new byte[32];
            h[0] = 3;
            // The dBase header carries the record count at offset 4, the header length at 8 and
            // the record length at 10.
            BitConverter.GetBytes(regs.Length).CopyTo(h, 4);
            // Header length is the 32-byte header, one 32-byte descriptor per field, and the
            // terminator byte: for two fields, 32 + 64 + 1 = 97.
            BitConverter.GetBytes((short)(32 + 32 * campos.Length + 1)).CopyTo(h, 8);
            BitConverter.GetBytes((short)tamReg).CopyTo(h, 10);
            h[29] = 2;
            b.Write(h, 0, 32);
            for (int c = 0; c < campos.Length; c++)
            {
                var f = new byte[32];
                // Each descriptor holds the field name from byte 0, type C (character) at byte 11
                // and width at byte 16. A name has to fit inside the 32-byte array; the names here
                // have at most 9 letters.
                System.Text.Encoding.ASCII.GetBytes(campos[c]).CopyTo(f, 0);
                f[11] = (byte)'C';
                f[16] = (byte)tams[c];
                b.Write(f, 0, 32);
            }
            // 0x0D closes the descriptors, at the point where the header length says records
            // begin.
            b.WriteByte(0x0D);
            foreach (string[] r in regs)
            {
                // The first entry of each record is its deletion flag, padded to one character: a
                // blank keeps the record and "*" marks it deleted.
                byte[] lin = cp850.GetBytes(r[0].PadRight(1));
                b.Write(lin, 0, 1);
                for (int c = 0; c < campos.Length; c++)
                    b.Write(cp850.GetBytes(r[c + 1].PadRight(tams[c])), 0, tams[c]);
            }
            // 0x1A marks the end of the file after the last record.
            b.WriteByte(0x1A);
            File.WriteAllBytes(arq, b.ToArray());
        }

        [Fact]
        public void MigracaoDeDBase_SecoesDasTabelasDoSistemaAntigo()
        {
            lock (BaseFirebird.Trava)
            {
                conectaBase();
                string dir = pasta();
                // Section 00002 is marked deleted and must not come through.
                tabelaDbf(Path.Combine(dir, "LOCTRAB.DBF"), new[] { "LOCAL", "DESCRICAO" }, new[] { 5, 30 },
                    new[] { " ", "00001", "ADMINISTRAÇÃO" }, new[] { "*", "00002", "APAGADA" }, new[] { " ", "00003", "SAÚDE" });
                // Two employee records point at section 00009, one at 00001 (which LOCTRAB already
                // has), and one belongs to orgão 00002.
                tabelaDbf(Path.Combine(dir, "ARQFUNC.DBF"), new[] { "ORGAOFUNC", "CODFUNC", "LOCAL", "LOCTRAB" }, new[] { 5, 6, 5, 30 },
                    new[] { " ", "00001", "000001", "00009", "OBRAS" }, new[] { " ", "00001", "000002", "00009", "OBRAS" },
                    new[] { " ", "00001", "000003", "00001", "ADMINISTRAÇÃO" }, new[] { " ", "00002", "000004", "00008", "OUTRO ÓRGÃO" });
                using (var dlg = new Dialogos())
                using (var frm = new frmMigraEvneVel())
                {
                    // The form takes the folder of the DBF files from this text box.
                    frm.Controls.Find("edtDirUltPgto", true)[0].Text = dir;
                    // getTblSecao is called with a new Migracao and returns the sections as a
                    // DataTable.
                    var secoes = (DataTable)Dialogos.Chama(frm, "getTblSecao", new Migracao());
                    Assert.Equal("", dlg.Mensagens);
                    // Three sections are expected: 00001 and 00003 from LOCTRAB, and 00009 once
                    // from the employee records. The deleted 00002 and the other orgão's 00008 are
                    // left out, and 00001 is not repeated.
                    Assert.Equal(3, secoes.Rows.Count);
                    // Select with an empty filter and CODIG_SECAO as the sort gives code order, so
                    // the joined string does not depend on the order in which getTblSecao built
                    // its rows.
                    Assert.Equal("00001 ADMINISTRAÇÃO|00003 SAÚDE|00009 OBRAS", string.Join("|",
                        Array.ConvertAll(secoes.Select("", "CODIG_SECAO"), r => r["CODIG_SECAO"] + " " + r["DESCR_SECAO"])));
                }
            }
        }
    }
}
