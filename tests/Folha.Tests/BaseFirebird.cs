using System;
using System.IO;
using System.Threading;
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

        public static string NovaBase()
        {
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            string path = Path.Combine(Path.GetTempPath(), "folha_" + Guid.NewGuid().ToString("N") + ".fdb");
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
