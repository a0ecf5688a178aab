// Part of the stand-in of the Jet/ACE OLE DB provider (see OleDb.cs): the dBase ISAM ("Extended Properties=dBase IV"),
// whose Data Source is a folder where each NAME.DBF is a table. A table is read into the SQLite base in memory the first
// time a statement names it; the migrations only read these files. Fields C, N, F, I, D and L are read; memo fields
// (kept in .DBT files) come as null; deleted records are skipped.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class TabelasDBase
    {
        private readonly OleDbConnection con;
        private readonly HashSet<string> lidas = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        internal TabelasDBase(OleDbConnection c) { con = c; }

        internal void Carrega(string sql)
        {
            foreach (string arq in Directory.GetFiles(con.Arquivo))
            {
                string nome = Path.GetFileNameWithoutExtension(arq);
                if (!Path.GetExtension(arq).Equals(".dbf", StringComparison.OrdinalIgnoreCase) || lidas.Contains(nome) ||
                    !Regex.IsMatch(sql, @"(?<![\w$#])" + Regex.Escape(nome) + @"(?![\w$#])", RegexOptions.IgnoreCase))
                    continue;
                Le(arq, nome);
                lidas.Add(nome);
            }
        }

        private void Le(string arq, string nome)
        {
            byte[] b = File.ReadAllBytes(arq);
            int qtd = BitConverter.ToInt32(b, 4), ini = BitConverter.ToInt16(b, 8), tam = BitConverter.ToInt16(b, 10);
            // language driver byte: 1 = DOS USA, 2 = DOS multilingual, 3 and 0x57 = Windows ANSI; none = DOS multilingual
            Encoding txt = Encoding.GetEncoding(b[29] == 0x03 || b[29] == 0x57 ? 1252 : b[29] == 0x01 ? 437 : 850);
            var campos = new List<string>();
            var tipos = new List<char>();
            var tamanhos = new List<int>();
            for (int p = 32; p + 32 <= ini && b[p] != 0x0D; p += 32)
            {
                string n = Encoding.ASCII.GetString(b, p, 11);
                campos.Add(n.Substring(0, (n + "\0").IndexOf('\0')).Trim());
                tipos.Add((char)b[p + 11]);
                tamanhos.Add(b[p + 16]);
            }
            string sql = "create table \"" + nome + "\" (", ins = "insert into \"" + nome + "\" values (";
            for (int c = 0; c < campos.Count; c++)
            {
                char t = tipos[c];
                sql += (c > 0 ? ", " : "") + "\"" + campos[c] + "\" " + (t == 'N' || t == 'F' ? "DOUBLE" : t == 'I' ? "INTEGER" : t == 'D' ? "DATETIME" : t == 'L' ? "BIT" : "TEXT");
                ins += (c > 0 ? ", " : "") + "@p" + c;
            }
            using (var cmd = con.Base.CreateCommand())
            {
                cmd.CommandText = sql + ")";
                cmd.ExecuteNonQuery();
            }
            using (var tr = con.Base.BeginTransaction())
            using (var cmd = con.Base.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandText = ins + ")";
                for (int c = 0; c < campos.Count; c++) cmd.Parameters.Add(new SqliteParameter("@p" + c, null));
                for (int r = 0; r < qtd && ini + (r + 1) * tam <= b.Length; r++)
                {
                    int pos = ini + r * tam;
                    if (b[pos] == '*') continue;
                    pos++;
                    for (int c = 0; c < campos.Count; pos += tamanhos[c], c++)
                    {
                        string s = txt.GetString(b, pos, tamanhos[c]).TrimEnd(' ', '\0');
                        object v = null;
                        double n;
                        DateTime d;
                        if (tipos[c] == 'I')
                            v = BitConverter.ToInt32(b, pos);
                        else if (s.Trim().Length == 0 || tipos[c] == 'M' || tipos[c] == 'G' || tipos[c] == 'B')
                            v = null;
                        else if (tipos[c] == 'N' || tipos[c] == 'F')
                            v = double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out n) ? (object)n : null;
                        else if (tipos[c] == 'D')
                            v = DateTime.TryParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : null;
                        else if (tipos[c] == 'L')
                            v = "TtYy".IndexOf(s[0]) >= 0 ? 1 : "FfNn".IndexOf(s[0]) >= 0 ? (object)0 : null;
                        else
                            v = s;
                        cmd.Parameters[c].Value = v ?? DBNull.Value;
                    }
                    cmd.ExecuteNonQuery();
                }
                tr.Commit();
            }
        }
    }
}
