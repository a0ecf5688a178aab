// Stand-in of the Jet/ACE OLE DB provider (System.Data.OleDb), a Windows component that Mono lacks.
// Declared in Folha.exe under the framework's names, so the callers' OleDb types are these (the
// compiler prefers the types of the source to System.Data's, warning CS0436).
// The SQL runs in SQLite (Microsoft.Data.Sqlite with the e_sqlite3 native library):
// - an Excel file (.xls/.xlsx, "Excel" in Extended Properties) is loaded into a base in memory, one
//   table a sheet named as Jet names it ("Plan1$"); the sheets that a statement changed are written
//   back to the file when the connection closes (PastaExcel.cs, through NPOI);
// - an Access file (.mdb/.accdb) the program creates is an SQLite file kept under the same name;
// - a dBase folder ("dBase" in Extended Properties) has its NAME.DBF files read as tables (TabelasDBase.cs).
// Only the SQL shapes the callers send are translated (see Traduz).
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbConnection : DbConnection
    {
        private string connStr = "";
        private ConnectionState estado = ConnectionState.Closed;
        internal SqliteConnection Base;
        internal string Arquivo = "";
        internal bool Excel;
        internal bool ComTitulo = true;
        internal PastaExcel Pasta;
        internal TabelasDBase DBase;

        static OleDbConnection()
        {
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_e_sqlite3());
        }

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { connStr = connectionString ?? ""; }

        public override string ConnectionString { get { return connStr; } set { connStr = value ?? ""; } }
        public override string Database { get { return ""; } }
        public override string DataSource { get { return Arquivo; } }
        /// <summary>
        /// A fixed version string is returned even when the connection is closed; the real
        /// OleDbConnection throws InvalidOperationException there.
        /// </summary>
        public override string ServerVersion { get { return "04.00.0000"; } }
        public override ConnectionState State { get { return estado; } }

        public override void Open()
        {
            if (estado == ConnectionState.Open)
                throw new InvalidOperationException("A conexão já está aberta.");
            var cs = new DbConnectionStringBuilder();
            cs.ConnectionString = connStr;
            Arquivo = cs.ContainsKey("Data Source") ? cs["Data Source"].ToString() : "";
            string ext = cs.ContainsKey("Extended Properties") ? cs["Extended Properties"].ToString() : "";
            string tipo = Path.GetExtension(Arquivo).ToLowerInvariant();
            Excel = ext.IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0 || tipo == ".xls" || tipo == ".xlsx" || tipo == ".xlsm";
            ComTitulo = ext.Replace(" ", "").IndexOf("HDR=NO", StringComparison.OrdinalIgnoreCase) < 0;
            if (Excel || ext.IndexOf("dBase", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                if (!Excel && !Directory.Exists(Arquivo))
                    throw new Exception("'" + Arquivo + "' não é um caminho válido.");
                Base = new SqliteConnection("Data Source=:memory:");
                Base.Open();
                if (Excel) Pasta = new PastaExcel(this);
                else DBase = new TabelasDBase(this);
            }
            else
            {
                if (!File.Exists(Arquivo))
                    throw new Exception("Não foi possível encontrar o arquivo '" + Arquivo + "'.");
                // SQLite opens the name as given: a Windows path (the callers' backslashes) gets this system's separator
                Base = new SqliteConnection("Data Source=" + (Path.DirectorySeparatorChar == '/' ? Arquivo.Replace('\\', '/') : Arquivo) + ";Pooling=False");
                Base.Open();
            }
            estado = ConnectionState.Open;
        }

        public override void Close()
        {
            if (estado != ConnectionState.Open) return;
            try
            {
                if (Pasta != null) Pasta.Grava();
            }
            finally
            {
                Pasta = null;
                DBase = null;
                Base.Dispose();
                Base = null;
                estado = ConnectionState.Closed;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        /// <summary>
        /// The real provider starts a Jet transaction here, but this stub throws
        /// NotSupportedException for every isolation level.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new NotSupportedException(); }
        protected override DbCommand CreateDbCommand() { return new OleDbCommand("", this); }

        /// <summary>Tables of the file: the sheets ("Plan1$") of a workbook, the tables of an Access file.</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (estado != ConnectionState.Open)
                throw new InvalidOperationException("A conexão não está aberta.");
            // The schema Guid is ignored, so every call gets the tables rowset; the real method
            // returns the rowset that the Guid names. Only the TABLE_NAME and TABLE_TYPE
            // restrictions filter. Every row has type TABLE, so asking for any other type returns
            // no rows.
            var tb = new DataTable("Tables");
            foreach (string c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE", "DESCRIPTION" })
                tb.Columns.Add(c);
            tb.Columns.Add("DATE_CREATED", typeof(DateTime));
            tb.Columns.Add("DATE_MODIFIED", typeof(DateTime));
            var nomes = new List<string>();
            if (Excel)
                nomes.AddRange(Pasta.NomesJet());
            else
                using (var cmd = Base.CreateCommand())
                {
                    cmd.CommandText = "select name from sqlite_master where type = 'table' and name not like 'sqlite%' order by name";
                    using (var rd = cmd.ExecuteReader())
                        while (rd.Read()) nomes.Add(rd.GetString(0));
                }
            string soNome = restrictions != null && restrictions.Length > 2 ? restrictions[2] as string : null;
            string soTipo = restrictions != null && restrictions.Length > 3 ? restrictions[3] as string : null;
            foreach (string n in nomes)
            {
                if (soNome != null && !soNome.Equals(n, StringComparison.OrdinalIgnoreCase)) continue;
                if (soTipo != null && !soTipo.Equals("TABLE", StringComparison.OrdinalIgnoreCase)) continue;
                tb.Rows.Add(null, null, n, "TABLE", null, File.GetCreationTime(Arquivo), File.GetLastWriteTime(Arquivo));
            }
            return tb;
        }

        /// <summary>
        /// Jet SQL to SQLite: "?" markers become @p0, @p1...; in a workbook, ['Nome da planilha$']
        /// loses its quotes and the dots of a bracketed name become "#", as Jet names those columns.
        /// </summary>
        internal string Traduz(string sql)
        {
            var sb = new StringBuilder();
            int par = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                {
                    int f = sql.IndexOf(c, i + 1);
                    while (f > 0 && f + 1 < sql.Length && sql[f + 1] == c) f = sql.IndexOf(c, f + 2);
                    if (f < 0) f = sql.Length - 1;
                    sb.Append(sql, i, f - i + 1);
                    i = f;
                }
                else if (c == '[')
                {
                    int f = sql.IndexOf(']', i + 1);
                    if (f < 0) f = sql.Length;
                    string nome = sql.Substring(i + 1, f - i - 1);
                    if (Excel)
                    {
                        if (nome.Length > 1 && nome.StartsWith("'") && nome.EndsWith("'")) nome = nome.Substring(1, nome.Length - 2);
                        nome = nome.Replace('.', '#');
                    }
                    sb.Append('"').Append(nome.Replace("\"", "\"\"")).Append('"');
                    i = f;
                }
                else if (c == '?')
                    sb.Append("@p").Append(par++);
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }

    public sealed class OleDbCommand : DbCommand
    {
        private OleDbConnection conexao;
        private readonly OleDbParameterCollection parametros = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText) { CommandText = cmdText; }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; conexao = connection; }

        public override string CommandText { get; set; }
        /// <summary>
        /// The real class starts CommandTimeout at 30 and CommandType at Text. Here both start at 0
        /// and neither is ever read, so StoredProcedure or TableDirect text runs as plain SQL.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        /// <summary>
        /// The real class starts DesignTimeVisible at true and UpdatedRowSource at Both. Here they
        /// start at false and None.
        /// </summary>
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OleDbConnection Connection { get { return conexao; } set { conexao = value; } }
        protected override DbConnection DbConnection { get { return conexao; } set { conexao = (OleDbConnection)value; } }
        protected override DbTransaction DbTransaction { get; set; }
        public new OleDbParameterCollection Parameters { get { return parametros; } }
        protected override DbParameterCollection DbParameterCollection { get { return parametros; } }

        /// <summary>
        /// Cancel and Prepare do nothing in this stub. The real class passes both to the provider.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

        private SqliteCommand monta()
        {
            if (conexao == null || conexao.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteNonQuery requer uma conexão aberta e disponível. O estado atual da conexão é fechado.");
            if (conexao.DBase != null) conexao.DBase.Carrega(CommandText ?? "");
            var cmd = conexao.Base.CreateCommand();
            cmd.CommandText = conexao.Traduz(CommandText ?? "");
            for (int i = 0; i < parametros.Count; i++)
            {
                object v = parametros[i].Value;
                if (v is DateTime) v = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                cmd.Parameters.AddWithValue("@p" + i, v ?? DBNull.Value);
            }
            return cmd;
        }

        public override int ExecuteNonQuery()
        {
            using (var cmd = monta())
            {
                if (conexao.Pasta != null) conexao.Pasta.Alterada(CommandText);
                int n = cmd.ExecuteNonQuery();
                return n < 0 ? 0 : n;
            }
        }

        public override object ExecuteScalar()
        {
            DataTable tb = Consulta();
            return tb.Rows.Count > 0 && tb.Columns.Count > 0 ? tb.Rows[0][0] : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            // The behavior argument is ignored, and the whole result is read into a DataTable
            // before any reader is returned. So CommandBehavior.CloseConnection never closes the
            // connection, as it would with the real reader.
            return Consulta().CreateDataReader();
        }

        /// <summary>Runs the statement and gives its rows with the column types Jet gives.</summary>
        private DataTable Consulta()
        {
            var tb = new DataTable();
            using (var cmd = monta())
            using (var rd = cmd.ExecuteReader())
            {
                int n = rd.FieldCount;
                string[] decl = TiposJet.Declarados(rd);
                var linhas = new List<object[]>();
                while (rd.Read())
                {
                    var v = new object[n];
                    rd.GetValues(v);
                    linhas.Add(v);
                }
                for (int i = 0; i < n; i++)
                {
                    string nome = rd.GetName(i);
                    if (decl[i] == null && nome.Contains("(")) nome = "Expr" + (1000 + i);
                    string unico = nome;
                    for (int k = 1; tb.Columns.Contains(unico); k++) unico = nome + k;
                    tb.Columns.Add(unico, TiposJet.DoNet(decl[i], linhas, i));
                }
                foreach (object[] v in linhas)
                {
                    for (int i = 0; i < n; i++) v[i] = TiposJet.Converte(v[i], tb.Columns[i].DataType);
                    tb.Rows.Add(v);
                }
            }
            tb.AcceptChanges();
            return tb;
        }
    }

    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter() { }
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }

        public override DbType DbType { get; set; }
        /// <summary>
        /// Direction starts at 0, which is not Input, and monta never reads it; the real parameter
        /// starts as Input. ResetDbType does nothing here.
        /// </summary>
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    /// <summary>Parameters are bound by position, as Jet binds its "?" markers.</summary>
    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> lista = new List<OleDbParameter>();

        public new OleDbParameter this[int index] { get { return lista[index]; } }
        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            var p = new OleDbParameter(parameterName, value);
            lista.Add(p);
            return p;
        }

        public override int Count { get { return lista.Count; } }
        public override object SyncRoot { get { return lista; } }
        public override int Add(object value) { lista.Add((OleDbParameter)value); return lista.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { lista.Clear(); }
        public override bool Contains(object value) { return lista.Contains((OleDbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)lista).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return lista.GetEnumerator(); }
        public override int IndexOf(object value) { return lista.IndexOf((OleDbParameter)value); }
        public override int IndexOf(string parameterName) { return lista.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { lista.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { lista.Remove((OleDbParameter)value); }
        public override void RemoveAt(int index) { lista.RemoveAt(index); }
        /// <summary>
        /// If the name is not in the list, IndexOf gives -1 and the list throws
        /// ArgumentOutOfRangeException. The same happens in GetParameter and SetParameter by name.
        /// The real collection throws IndexOutOfRangeException instead.
        /// </summary>
        public override void RemoveAt(string parameterName) { lista.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return lista[index]; }
        protected override DbParameter GetParameter(string parameterName) { return lista[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { lista[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { lista[IndexOf(parameterName)] = (OleDbParameter)value; }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public new OleDbCommand SelectCommand
        {
            get { return (OleDbCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }

    /// <summary>Column types as Jet gives them, from the declared type of the SQLite column.</summary>
    internal static class TiposJet
    {
        /// <summary>Declared types of the result's columns; null for an expression.</summary>
        internal static string[] Declarados(SqliteDataReader rd)
        {
            var decl = new string[rd.FieldCount];
            DataTable t = rd.GetSchemaTable();
            for (int i = 0; i < decl.Length; i++)
                if (!string.IsNullOrEmpty(t.Rows[i]["BaseColumnName"] as string))
                    decl[i] = t.Rows[i]["DataTypeName"] as string;
            return decl;
        }

        internal static Type DoNet(string decl, List<object[]> linhas, int i)
        {
            if (decl != null)
            {
                string d = decl.ToUpperInvariant();
                if (d.Contains("CHAR") || d.Contains("TEXT") || d.Contains("MEMO") || d.Contains("CLOB")) return typeof(string);
                if (d.Contains("DATE") || d.Contains("TIME")) return typeof(DateTime);
                if (d.Contains("BIT") || d.Contains("YESNO") || d.Contains("LOGICAL") || d.Contains("BOOL")) return typeof(bool);
                if (d.Contains("OLE") || d.Contains("BINARY") || d.Contains("BLOB") || d.Contains("IMAGE")) return typeof(byte[]);
                // SHORT and BYTE columns come out as int here, but Jet gives Int16 and Byte for
                // them.
                if (d.Contains("INT") || d.Contains("LONG") || d.Contains("COUNTER") || d.Contains("SHORT") || d.Contains("BYTE")) return typeof(int);
                if (d.Contains("NUMERIC") || d.Contains("DECIMAL") || d.Contains("CURRENCY") || d.Contains("MONEY")) return typeof(decimal);
                // SINGLE columns come out as double here, but Jet gives Single for them.
                if (d.Contains("DOUB") || d.Contains("FLOA") || d.Contains("REAL") || d.Contains("SINGLE")) return typeof(double);
            }
            Type t = null;
            foreach (object[] v in linhas)
            {
                if (v[i] == null || v[i] == DBNull.Value) continue;
                Type tv = v[i] is long ? typeof(long) : v[i].GetType();
                if (t == null || t == tv) t = tv;
                else if ((t == typeof(long) || t == typeof(double)) && (tv == typeof(long) || tv == typeof(double))) t = typeof(double);
                else return typeof(string);
            }
            if (t == typeof(long))
            {
                foreach (object[] v in linhas)
                    if (v[i] is long && ((long)v[i] > int.MaxValue || (long)v[i] < int.MinValue)) return typeof(long);
                return typeof(int);
            }
            return t ?? typeof(string);
        }

        internal static object Converte(object v, Type t)
        {
            if (v == null || v == DBNull.Value) return DBNull.Value;
            if (t.IsInstanceOfType(v)) return v;
            try
            {
                if (t == typeof(string))
                    return v is byte[] ? Encoding.UTF8.GetString((byte[])v) : Convert.ToString(v, CultureInfo.CurrentCulture);
                if (t == typeof(DateTime))
                {
                    if (v is double || v is long) return DateTime.FromOADate(Convert.ToDouble(v));
                    DateTime d;
                    string s = v.ToString();
                    if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
                    if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
                    return DBNull.Value;
                }
                if (t == typeof(byte[]))
                    return v is string ? Encoding.UTF8.GetBytes((string)v) : DBNull.Value;
                if (v is string)
                {
                    double n;
                    string s = ((string)v).Trim();
                    if (t == typeof(bool)) return s == "1" || s == "-1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
                    if (!double.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out n) &&
                        !double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out n))
                        return DBNull.Value;
                    v = n;
                }
                if (t == typeof(bool)) return Convert.ToDouble(v) != 0;
                return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return DBNull.Value;
            }
        }
    }
}
