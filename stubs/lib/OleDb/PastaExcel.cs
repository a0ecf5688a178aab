// Part of the stand-in of the Jet/ACE OLE DB provider (see OleDb.cs): an Excel workbook seen as Jet
// sees it, read and written through NPOI (.xls and .xlsx). Each sheet with data is a table named
// "Sheet$" whose columns come from the first used row (HDR=YES) or are F1, F2... (HDR=NO); a column
// whose cells are all numbers, dates or booleans has that type, any other is text (as shown).
// An empty sheet is a table with one column F1 and no rows, which "create table" replaces.
// An XML Spreadsheet 2003 file (what ModelPers.getExcelTbl writes under an .xls name) is read as well.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class PastaExcel
    {
        private readonly OleDbConnection con;
        private IWorkbook pasta;
        private readonly DataFormatter formatador = new DataFormatter(CultureInfo.CurrentCulture);
        // table -> first row, first column and last row it takes in its sheet
        private readonly Dictionary<string, int[]> origem = new Dictionary<string, int[]>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> vazias = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> alteradas = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        internal PastaExcel(OleDbConnection c)
        {
            con = c;
            if (File.Exists(c.Arquivo) && new FileInfo(c.Arquivo).Length > 0)
                using (var ms = new MemoryStream(File.ReadAllBytes(c.Arquivo)))
                {
                    var ini = new byte[200];
                    string txt = Encoding.UTF8.GetString(ini, 0, ms.Read(ini, 0, ini.Length)).TrimStart('\uFEFF', ' ', '\r', '\n', '\t');
                    ms.Position = 0;
                    pasta = txt.StartsWith("<") ? DoXml(ms) : WorkbookFactory.Create(ms);
                }
            if (pasta != null)
                for (int i = 0; i < pasta.NumberOfSheets; i++)
                    Carrega(pasta.GetSheetAt(i));
        }

        /// <summary>An XML Spreadsheet 2003 as a workbook: its Worksheets, Rows and Cells (ss:Index), typed by ss:Data/@ss:Type.</summary>
        private static IWorkbook DoXml(Stream st)
        {
            const string ns = "urn:schemas-microsoft-com:office:spreadsheet";
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(st);
            var nsm = new XmlNamespaceManager(doc.NameTable);
            nsm.AddNamespace("ss", ns);
            var wb = new HSSFWorkbook();
            ICellStyle estData = null;
            foreach (XmlElement plan in doc.SelectNodes("//ss:Worksheet", nsm))
            {
                ISheet folha = wb.CreateSheet(plan.GetAttribute("Name", ns));
                int r = -1;
                foreach (XmlElement lin in plan.SelectNodes("ss:Table/ss:Row", nsm))
                {
                    r = lin.HasAttribute("Index", ns) ? int.Parse(lin.GetAttribute("Index", ns)) - 1 : r + 1;
                    IRow row = folha.CreateRow(r);
                    int c = -1;
                    foreach (XmlElement cel in lin.SelectNodes("ss:Cell", nsm))
                    {
                        c = cel.HasAttribute("Index", ns) ? int.Parse(cel.GetAttribute("Index", ns)) - 1 : c + 1;
                        var dado = cel.SelectSingleNode("ss:Data", nsm) as XmlElement;
                        if (dado == null) continue;
                        ICell cell = row.CreateCell(c);
                        string v = dado.InnerText, tipo = dado.GetAttribute("Type", ns);
                        double n;
                        DateTime d;
                        if (tipo == "Number" && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out n))
                            cell.SetCellValue(n);
                        else if (tipo == "Boolean")
                            cell.SetCellValue(v == "1");
                        else if (tipo == "DateTime" && DateTime.TryParse(v, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                        {
                            cell.SetCellValue(d);
                            if (estData == null)
                            {
                                estData = wb.CreateCellStyle();
                                estData.DataFormat = wb.CreateDataFormat().GetFormat("dd/mm/yyyy");
                            }
                            cell.CellStyle = estData;
                        }
                        else
                            cell.SetCellValue(v);
                    }
                }
            }
            return wb;
        }

        /// <summary>The sheets as Jet lists them: "Plan1$", quoted when the name has other characters, in name order.</summary>
        internal List<string> NomesJet()
        {
            var nomes = new List<string>();
            using (var cmd = con.Base.CreateCommand())
            {
                // Only the sheets are listed here. Jet also lists a workbook's named ranges as
                // tables.
                cmd.CommandText = "select name from sqlite_master where type = 'table'";
                using (var rd = cmd.ExecuteReader())
                    while (rd.Read())
                    {
                        string n = rd.GetString(0);
                        bool simples = true;
                        foreach (char ch in n.TrimEnd('$')) simples &= char.IsLetterOrDigit(ch) || ch == '_';
                        nomes.Add(simples ? n : "'" + n + "'");
                    }
            }
            nomes.Sort(StringComparer.OrdinalIgnoreCase);
            return nomes;
        }

        private object Valor(ICell cel, bool texto)
        {
            if (cel == null) return null;
            CellType t = cel.CellType == CellType.Formula ? cel.CachedFormulaResultType : cel.CellType;
            if (t == CellType.String)
                return cel.StringCellValue.Length == 0 ? null : cel.StringCellValue;
            if (t != CellType.Numeric && t != CellType.Boolean) return null;
            if (texto) return formatador.FormatCellValue(cel);
            if (t == CellType.Boolean) return cel.BooleanCellValue;
            if (DateUtil.IsCellDateFormatted(cel)) return cel.DateCellValue;
            return cel.NumericCellValue;
        }

        private void Carrega(ISheet folha)
        {
            string tabela = folha.SheetName + "$";
            int r0 = -1, r1 = -1, c0 = int.MaxValue, c1 = -1;
            for (int r = folha.FirstRowNum; r <= folha.LastRowNum; r++)
            {
                IRow lin = folha.GetRow(r);
                if (lin == null) continue;
                for (int c = Math.Max((int)lin.FirstCellNum, 0); c < lin.LastCellNum; c++)
                    if (Valor(lin.GetCell(c), false) != null)
                    {
                        if (r0 < 0) r0 = r;
                        r1 = r;
                        c0 = Math.Min(c0, c);
                        c1 = Math.Max(c1, c);
                    }
            }
            if (r0 < 0)
            {
                Executa("create table " + Nome(tabela) + " (F1 TEXT)");
                vazias.Add(tabela);
                origem[tabela] = new[] { 0, 0, -1 };
                return;
            }
            int qtd = c1 - c0 + 1;
            var nomes = new string[qtd];
            int ini = r0;
            for (int c = 0; c < qtd; c++)
            {
                string n = con.ComTitulo ? Convert.ToString(Valor(folha.GetRow(r0).GetCell(c0 + c), true)).Trim().Replace('.', '#') : "";
                if (n.Length == 0) n = "F" + (c + 1);
                string unico = n;
                for (int k = 1; Array.IndexOf(nomes, unico) >= 0; k++) unico = n + k;
                nomes[c] = unico;
            }
            if (con.ComTitulo) ini++;
            var tipos = new string[qtd];
            var linhas = new List<object[]>();
            for (int r = ini; r <= r1; r++)
            {
                IRow lin = folha.GetRow(r);
                var v = new object[qtd];
                for (int c = 0; c < qtd; c++)
                {
                    v[c] = lin == null ? null : Valor(lin.GetCell(c0 + c), false);
                    string tp = v[c] is double ? "DOUBLE" : v[c] is DateTime ? "DATETIME" : v[c] is bool ? "BIT" : "TEXT";
                    // Every row is checked, and any column that mixes types becomes TEXT. Jet
                    // instead guesses from the first rows (TypeGuessRows, eight by default) and
                    // takes the majority type. Cells of any other type then read as null unless
                    // IMEX=1 is set.
                    if (v[c] != null) tipos[c] = tipos[c] == null || tipos[c] == tp ? tp : "TEXT";
                }
                linhas.Add(v);
            }
            string sql = "create table " + Nome(tabela) + " (";
            string ins = "insert into " + Nome(tabela) + " values (";
            for (int c = 0; c < qtd; c++)
            {
                tipos[c] = tipos[c] ?? "TEXT";
                sql += (c > 0 ? ", " : "") + Nome(nomes[c]) + " " + tipos[c];
                ins += (c > 0 ? ", " : "") + "@p" + c;
            }
            Executa(sql + ")");
            using (var tr = con.Base.BeginTransaction())
            using (var cmd = con.Base.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandText = ins + ")";
                for (int c = 0; c < qtd; c++) cmd.Parameters.Add(new SqliteParameter("@p" + c, null));
                for (int r = 0; r < linhas.Count; r++)
                {
                    for (int c = 0; c < qtd; c++)
                    {
                        object v = linhas[r][c];
                        if (v != null && tipos[c] == "TEXT") v = Valor(folha.GetRow(ini + r).GetCell(c0 + c), true);
                        if (v is DateTime) v = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        cmd.Parameters[c].Value = v ?? DBNull.Value;
                    }
                    cmd.ExecuteNonQuery();
                }
                tr.Commit();
            }
            origem[tabela] = new[] { r0, c0, r1 };
        }

        private static string Nome(string n) { return "\"" + n.Replace("\"", "\"\"") + "\""; }

        private void Executa(string sql)
        {
            using (var cmd = con.Base.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Called before a statement runs: notes the sheet that create table, insert, update or
        /// delete changes, and drops the empty table of an empty sheet that create table fills.
        /// </summary>
        internal void Alterada(string sql)
        {
            string[] p = sql.TrimStart().Split(new[] { ' ', '\t', '\r', '\n' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length < 3) return;
            string cmd = p[0].ToLowerInvariant();
            string resto = p[1].ToLowerInvariant() == "into" || p[1].ToLowerInvariant() == "from" || p[1].ToLowerInvariant() == "table" ? p[2] : p[1] + " " + p[2];
            // Delete is carried out and written back to the file here, while Jet's Excel driver
            // refuses delete on a sheet.
            if (cmd != "create" && cmd != "insert" && cmd != "update" && cmd != "delete" && cmd != "drop") return;
            resto = resto.TrimStart();
            string tabela = resto.StartsWith("[") ? resto.Substring(1, Math.Max(resto.IndexOf(']') - 1, 0)) : resto.Split(' ', '(', '\t', '\r', '\n')[0];
            tabela = tabela.Trim('\'', '"');
            if (cmd == "create" && vazias.Remove(tabela))
                Executa("drop table " + Nome(tabela));
            alteradas.Add(tabela);
        }

        /// <summary>Writes the changed sheets back to the file (a new workbook when the file has none).</summary>
        internal void Grava()
        {
            if (alteradas.Count == 0) return;
            if (pasta == null)
                pasta = con.Arquivo.ToLowerInvariant().EndsWith(".xls") ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            ICellStyle estData = null;
            foreach (string tabela in alteradas)
            {
                var nomes = new List<string>();
                var tipos = new List<Type>();
                using (var cmd = con.Base.CreateCommand())
                {
                    cmd.CommandText = "select name, type from pragma_table_info(@t)";
                    cmd.Parameters.AddWithValue("@t", tabela);
                    using (var rd = cmd.ExecuteReader())
                        while (rd.Read())
                        {
                            nomes.Add(rd.GetString(0));
                            tipos.Add(TiposJet.DoNet(rd.GetString(1), new List<object[]>(), 0));
                        }
                }
                if (nomes.Count == 0 || vazias.Contains(tabela)) continue;
                string nomFolha = tabela.EndsWith("$") ? tabela.Substring(0, tabela.Length - 1) : tabela;
                ISheet folha = pasta.GetSheet(nomFolha) ?? pasta.CreateSheet(nomFolha);
                int[] o;
                bool nova = !origem.TryGetValue(tabela, out o) || o[2] < o[0];
                if (o == null) o = new[] { 0, 0, -1 };
                int r = o[0];
                if (con.ComTitulo)
                {
                    if (nova)
                    {
                        IRow tit = folha.GetRow(r) ?? folha.CreateRow(r);
                        for (int c = 0; c < nomes.Count; c++)
                            (tit.GetCell(o[1] + c) ?? tit.CreateCell(o[1] + c)).SetCellValue(nomes[c]);
                    }
                    r++;
                }
                using (var cmd = con.Base.CreateCommand())
                {
                    cmd.CommandText = "select * from " + Nome(tabela) + " order by rowid";
                    using (var rd = cmd.ExecuteReader())
                        for (; rd.Read(); r++)
                        {
                            IRow lin = folha.GetRow(r) ?? folha.CreateRow(r);
                            for (int c = 0; c < nomes.Count; c++)
                            {
                                Type t = tipos[c];
                                object v = TiposJet.Converte(rd.GetValue(c), t == typeof(decimal) || t == typeof(int) ? typeof(double) : t);
                                if (v == DBNull.Value && !rd.IsDBNull(c)) v = rd.GetValue(c).ToString();
                                ICell cel = lin.GetCell(o[1] + c);
                                if (cel != null && Equals(Valor(cel, v is string), v == DBNull.Value ? null : v)) continue;
                                if (cel == null) cel = lin.CreateCell(o[1] + c);
                                if (v == DBNull.Value) cel.SetCellType(CellType.Blank);
                                else if (v is double) cel.SetCellValue((double)v);
                                else if (v is bool) cel.SetCellValue((bool)v);
                                else if (v is DateTime)
                                {
                                    cel.SetCellValue((DateTime)v);
                                    if (!DateUtil.IsCellDateFormatted(cel))
                                    {
                                        if (estData == null)
                                        {
                                            estData = pasta.CreateCellStyle();
                                            estData.DataFormat = pasta.CreateDataFormat().GetFormat("dd/mm/yyyy");
                                        }
                                        cel.CellStyle = estData;
                                    }
                                }
                                else cel.SetCellValue(v.ToString());
                            }
                        }
                }
                for (int k = r; k <= o[2]; k++)
                {
                    IRow velha = folha.GetRow(k);
                    if (velha != null) folha.RemoveRow(velha);
                }
                origem[tabela] = new[] { o[0], o[1], r - 1 };
            }
            alteradas.Clear();
            using (var fs = new FileStream(con.Arquivo, FileMode.Create, FileAccess.Write))
                pasta.Write(fs);
        }
    }
}
