using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using FirebirdSql.Data.FirebirdClient;
using Folha.classes;

// the program keeps its state in statics (the connection, the wait window): one test at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Folha.Tests
{
    /// <summary>A fresh Firebird database on the local server, joined to infoBD as conecBD joins it.</summary>
    public static class BaseFirebird
    {
        public static readonly object Trava = new object();
        /// <summary>The bases, files and folders this run made in the temporary folder: removed at its end.</summary>
        private static readonly List<string> feitos = new List<string>();

        /// <summary>The folders Folha ships beside its exe, put where the program reads them (Application.StartupPath: the test
        /// host's folder); what the run adds there goes at its end, with the bases it made.</summary>
        static BaseFirebird()
        {
            string prog = Application.StartupPath;
            HashSet<string> antes = new HashSet<string>(Directory.GetFileSystemEntries(prog));
            foreach (string dir in new[] { "modelosHtml", "Dados" })
                foreach (string arq in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir), "*", SearchOption.AllDirectories))
                {
                    string dest = prog + arq.Substring(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/').Length);
                    Directory.CreateDirectory(Path.GetDirectoryName(dest));
                    File.Copy(arq, dest, true);
                }
            // the tests run in a domain of their own, unloaded at the end of the run (the test host is then ended)
            AppDomain.CurrentDomain.DomainUnload += (s, e) =>
            {
                FbConnection.ClearAllPools();
                foreach (string novo in feitos.Concat(Directory.GetFileSystemEntries(prog).Where(a => !antes.Contains(a))))
                    if (Directory.Exists(novo)) Directory.Delete(novo, true); else File.Delete(novo);
            };
        }

        /// <summary>A new name in the temporary folder for a file or folder of this run (removed at its end).</summary>
        public static string Temporario(string prefixo, string ext = "")
        {
            return Feito(Path.Combine(Path.GetTempPath(), prefixo + Guid.NewGuid().ToString("N") + ext));
        }

        /// <summary>A file or folder this run makes, removed at its end.</summary>
        public static string Feito(string path)
        {
            feitos.Add(path);
            return path;
        }

        /// <summary>A new file name for a base of this run.</summary>
        public static string NomeBase()
        {
            return Temporario("folha_", ".fdb");
        }

        public static string NovaBase()
        {
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            string path = NomeBase();
            FbConnection.CreateDatabase("User=SYSDBA;Password=masterkey;Database=" + path + ";DataSource=localhost;Port=3050;Dialect=3;", 4096, true, true);
            return path;
        }

        public static void Conecta(string path)
        {
            infoBD.Banco = Conexao.Banco.Firebird;
            infoBD.ObjConexao = new Conexao(Conexao.Banco.Firebird, "FOLHA", path, "SYSDBA", "masterkey");
            infoBD.Conn = infoBD.ObjConexao.getConexao();
            infoBD.Conn.Open();
        }
    }
}
