// Stand-in of the vendor's web services (see Principal.cs): the web base in MariaDB. Each base name the client
// names (brarebex3, an institution's Access base such as "<cnpj>\mensagem\MENSAGEM.mdb") is a MariaDB database;
// an Access base missing on first use is created with the tables of its model database "mdb_<file name>"
// (brarebex3.sql), as the vendor's server keeps one copy of each model per institution.
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Componentes.SYRELIN.Bases;
using MySql.Data.MySqlClient;

namespace ServWeb
{
    public static class BaseWeb
    {
        public static string Padrao = "brarebex3";
        private static string servidor, usuario, senha;

        public static void Carrega(string arqConfig)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(arqConfig);
            DataRow cfg = ds.Tables[0].Rows[0];
            Padrao = cfg["namBanco"].ToString();
            servidor = cfg["pathBanco"].ToString();
            usuario = Funcao.getDecript(cfg["userBanco"].ToString());
            senha = Funcao.getDecript(cfg["passBanco"].ToString());
        }

        private static MySqlConnection conecta(string banco)
        {
            if (!Regex.IsMatch(banco, "^[A-Za-z0-9_]+$"))
                throw new Exception("Base inválida: " + banco);
            MySqlConnection conn = new MySqlConnection("server=" + servidor + ";user id=" + usuario + ";password=" + senha +
                ";database=" + banco + ";charset=utf8;Convert Zero Datetime=true;Allow User Variables=true");
            conn.Open();
            return conn;
        }

        private static MySqlCommand comando(MySqlConnection conn, string sql, object[] valores)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < valores.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, valores[i]);
            return cmd;
        }

        /// <summary>Result of a select (values as parameters @p0, @p1...).</summary>
        public static DataSet Consulta(string banco, string sql, params object[] valores)
        {
            using (MySqlConnection conn = conecta(banco))
            {
                DataSet ds = new DataSet();
                new MySqlDataAdapter(comando(conn, sql, valores)).Fill(ds);
                return ds;
            }
        }

        /// <summary>Runs an instruction; rows affected.</summary>
        public static int Executa(string banco, string sql, params object[] valores)
        {
            using (MySqlConnection conn = conecta(banco))
                return comando(conn, sql, valores).ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the client's SQL as the server does (the _MENOR_/_MAIOR_ marks become operators): a select gives
        /// "ID000" + the DataSet XML (with its inline schema when comEstrutura, so a table with no rows and a column
        /// null in every row reach the client's DataSet.ReadXml), another instruction "ID000" + rows affected; an
        /// error "ID001" + its message.
        /// </summary>
        public static string Roda(string banco, string sql, bool comEstrutura)
        {
            try
            {
                sql = comum.Funcoes.ajusSQL(comum.Funcoes.ajusEncrSQL(sql)).Trim();
                // Access date literals (#MM/dd/yyyy HH:mm:ss#) as MariaDB takes them
                sql = Regex.Replace(sql, @"#(\d{1,2})/(\d{1,2})/(\d{4})( \d{1,2}:\d{2}(:\d{2})?)?#",
                    m => "'" + m.Groups[3].Value + "-" + m.Groups[1].Value + "-" + m.Groups[2].Value + m.Groups[4].Value + "'");
                if (Regex.IsMatch(sql, "^(select|show|with|describe)\\b", RegexOptions.IgnoreCase))
                    return "ID000" + Xml(Consulta(banco, sql), comEstrutura);
                return "ID000" + Executa(banco, sql).ToString();
            }
            catch (Exception ex)
            {
                return "ID001" + ex.Message;
            }
        }

        public static string Xml(DataSet ds, bool comEstrutura)
        {
            StringWriter sw = new StringWriter();
            ds.WriteXml(sw, comEstrutura ? XmlWriteMode.WriteSchema : XmlWriteMode.IgnoreSchema);
            return sw.ToString();
        }

        /// <summary>
        /// The MariaDB database of an Access base of the server ("04314316000109\mensagem\MENSAGEM.mdb" gives
        /// mdb_04314316000109_mensagem_mensagem), made from its model mdb_mensagem when missing.
        /// </summary>
        public static string BaseAcess(string nomBD)
        {
            string nome = Regex.Replace(Path.ChangeExtension(nomBD.Replace('\\', '/').Trim('/'), null).ToLower(), "[^a-z0-9]+", "_");
            string modelo = "mdb_" + Regex.Replace(Path.GetFileNameWithoutExtension(nomBD.Replace('\\', '/')).ToLower(), "[^a-z0-9]+", "_");
            string banco = "mdb_" + nome;
            if (banco.Equals(modelo))
                return banco;
            if (Consulta(Padrao, "select SCHEMA_NAME from information_schema.SCHEMATA where SCHEMA_NAME = @p0", banco).Tables[0].Rows.Count == 0)
            {
                Executa(Padrao, "create database `" + banco + "`");
                foreach (DataRow t in Consulta(Padrao, "select TABLE_NAME from information_schema.TABLES where TABLE_SCHEMA = @p0", modelo).Tables[0].Rows)
                    Executa(Padrao, "create table `" + banco + "`.`" + t[0] + "` like `" + modelo + "`.`" + t[0] + "`");
            }
            return banco;
        }

        /// <summary>Writes the competence of the slips that lack it (COMPE_BOLET, encrypted MM/yyyy: the month before the due date).</summary>
        public static void CompetBoletos()
        {
            foreach (DataRow r in Consulta(Padrao, "select NOSNR_BOLET, VENCI_BOLET from BOLETO where COMPE_BOLET is null").Tables[0].Rows)
                Executa(Padrao, "update BOLETO set COMPE_BOLET = @p0 where NOSNR_BOLET = @p1",
                    Funcao.getEncript(((DateTime)r["VENCI_BOLET"]).AddMonths(-1).ToString("MM/yyyy")), r["NOSNR_BOLET"]);
        }

        public static byte[] ZipB(string texto)
        {
            return comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(texto));
        }

        public static string UnzipB(byte[] dados)
        {
            return dados == null ? "" : comum.Funcoes.getUnZIP2(comum.Funcoes.ByteArrToStr(dados));
        }

        /// <summary>First table of the table XML the client sends (Funcoes.getXMLTblSemAjust).</summary>
        public static DataTable Tabela(string xml)
        {
            DataSet ds = comum.Funcoes.getDsXML(xml);
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }
    }
}
