#region Comentario
//Objetivo : Chamar conexoes dos difentes tipos de banco
#endregion
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using comum;
using Folha;

namespace Componentes.SYRELIN.Bases
{
    /// <summary>
    /// Keeps the provider choice and its connection settings, builds provider connections and
    /// connection strings from them, and runs queries that come back as DataSet, DataReader or
    /// DataTable, optionally logging each DataSet query's timing into an in-memory table.
    /// </summary>
    public class Conexao
    {
        /// <summary>
        /// getConn, getConexao and getDataAdapter have a case for each value; getCommand has none
        /// for Dbf, and getParam covers only MySQL, Firebird, PostgreSql and Oracle, so those
        /// return null for the rest.
        /// </summary>
        public enum Banco { MySQL, Firebird, Oracle, SqlServer, PostgreSql, Dbf, Access }
        private string path;
        private string usuario;
        private string senha;
        private string nomeBD;
        private string arqXML;
        private Banco bancoDados;
        private byte nivUsuar;
        private string nomUsLog;
        private int usuarLog=0;
        private int admLog=0;
        /// <summary>
        /// Server and port text used by getPathFolWeb; ajustServPort sets it from the configuration
        /// XML or to its default "localhost/3054".
        /// </summary>
        public String FServPortaFB = "";
        /// <summary>
        /// Prepended unchanged to the Firebird connection string in getConexao, so any text here
        /// must end with its own ';'.
        /// </summary>
        public String StrConnAux = "";

        public bool SuspLog = false;

        /// <summary>
        /// Timing log; while null no timing is recorded. inicPerform creates it, finalPerform
        /// disposes it, and auxgetDataSet adds a row per query when it exists.
        /// </summary>
        private DataTable FtblPerform = null;

        /// <summary>
        /// Reads row 0 of the first table in the XML file. When a "server" column exists its value
        /// is read through Funcao.getDecript; otherwise the column is added, the default is stored
        /// through Funcao.getEncript and the file is rewritten, so the default is persisted on the
        /// first call. The file needs at least one table with one row.
        /// </summary>
        private void ajustServPort(String arqXML)
        {
            DataSet tblArqSys = new DataSet();
            this.FServPortaFB = "localhost/3054";
            tblArqSys.ReadXml(arqXML);
            if (comum.Funcoes.columExist(tblArqSys.Tables[0], "server"))
                this.FServPortaFB = Funcao.getDecript(tblArqSys.Tables[0].Rows[0]["server"].ToString());
            else
            {
                tblArqSys.Tables[0].Columns.Add("server");
                tblArqSys.Tables[0].Rows[0]["server"] = Funcao.getEncript(this.FServPortaFB);
                tblArqSys.WriteXml(arqXML);
            }
            tblArqSys.Dispose();
            tblArqSys = null;
        }

        public Conexao()
        {
        }

        public Conexao(Banco bco)
        {
            bancoDados = bco;
        }

        /// <summary>
        /// bancoDados is assigned before carrBanco because carrBanco branches on it to force the
        /// PostgreSql user and to replace the password.
        /// </summary>
        public Conexao(Banco bco, String arqXML)
        {
            this.bancoDados = bco;
            this.arqXML = arqXML;
            carrBanco();
        }

        /// <summary>
        /// Takes the settings as given; unlike the XML constructor, it does not replace senha for
        /// Oracle or PostgreSql.
        /// </summary>
        public Conexao(Banco bco
                                , String nomeBD
                                , String path
                                , String usuario
                                , String senha
        )
        {
            this.bancoDados = bco;
            this.nomeBD = nomeBD;
            this.path = path;
            this.usuario = usuario;
            this.senha = senha;
        }
        // altera os dados do caminho do banco e conexao
        public void altCamBD(String novPathBD, ref IDbConnection conn)
        {
            // For Oracle and PostgreSql only usuario and the derived senha change and conn is left
            // alone, so the new settings take effect through a later getConexao. For Oracle
            // novPathBD is read through Funcao.getDecript as the user name; PostgreSql ignores it
            // and uses "postgres".
            if (this.BancoDados == Banco.Oracle || this.BancoDados == Banco.PostgreSql)
            {
                if (this.BancoDados == Banco.Oracle)
                    this.usuario = Funcao.getDecript(novPathBD);
                else
                    this.usuario = "postgres";
                this.ajusConOcle_Pg();
            }
            else {
                string antConString = conn.ConnectionString;
                String novConString = antConString;

                // Cuts the existing "Database=...;" part, found case-insensitively, out of the
                // current string, e.g. "User=U;Database=C:\A.GDB;Port=3050" gives
                // "Database=C:\A.GDB", which is then replaced by the new path; a ';' must follow
                // the database entry.
                novConString = novConString.Substring(novConString.ToUpper().IndexOf("DATABASE="));
                novConString = novConString.Remove(novConString.IndexOf(";"));

                // The fixed Firebird credentials go to usuario and senha only; the User and
                // Password already inside conn are not rewritten.
                this.usuario = "SYSDBA";
                this.senha = "masterkey";

                this.Path = novPathBD;
                conn.ConnectionString = conn.ConnectionString.Replace(novConString, "Database=" + this.Path);
            }
        }


        public String getPathFolWeb(String pathConfig, string cnpj, string ano, string mes)
        {
            // Loads FServPortaFB from the same configuration file first, so the result starts with
            // that server/port text, a ':', the directory Funcao.getDirArq gives for the file, and
            // the cnpj folder.
            this.ajustServPort(pathConfig);
            String retorno = this.FServPortaFB + ":" + Funcao.getDirArq(pathConfig) + "\\" + cnpj;
            // With ano empty, mes is ignored and the file is FOLHAWEB.GDB in the cnpj folder; with
            // ano set, FOLHA.GDB sits in that folder, or in a mes subfolder when mes is given.
            if (ano.Equals(""))
                retorno = retorno + "\\FOLHAWEB.GDB";
            else
            {
                // The value of the ano argument is appended as the year folder.
                retorno = retorno + "\\" + ano;
                if (mes.Equals(""))
                    retorno = retorno + "\\FOLHA.GDB";
                else
                    retorno = retorno + "\\" + mes + "\\FOLHA.GDB";
            }
            return retorno;
        }

        public string getMaxCptFolWeb(ref IDbConnection conn, ref string pathGrav)
        {
            String retorno = "";
            // Grouping by year and ordering years descending puts the latest year first with its
            // highest month, so row 0 alone gives the newest base; the result is "MM/YYYY" with
            // the month padded, e.g. month 3 of year Y gives "03/Y".
            String sql = "select B.EXERC_BASE, max(B.MES_BASE) as MAIOR_MES from BASES B "
                       + "group by B.EXERC_BASE "
                       + "order by B.EXERC_BASE desc";
            DataSet tblBasEnv = this.getDataSet(sql, ref conn);
            if (tblBasEnv.Tables[0].Rows.Count > 0)
                if (!tblBasEnv.Tables[0].Rows[0][0].ToString().Equals(""))
                        retorno = tblBasEnv.Tables[0].Rows[0]["MAIOR_MES"].ToString().PadLeft(2,'0') + "/" + 
                                                     tblBasEnv.Tables[0].Rows[0]["EXERC_BASE"].ToString();
            tblBasEnv.Dispose();
            tblBasEnv = null;
            if (!retorno.Equals(""))
            {
                // Parsing "01/MM/YYYY" splits the text back into numbers; the month goes into the
                // second query unpadded, so month 3 is compared as '3'. pathGrav is only set when
                // that row exists, otherwise it keeps the caller's value. An empty return means
                // BASES had no usable row.
                DateTime aux = DateTime.Parse("01/" + retorno);
                sql = "select PATH_BASE from BASES where EXERC_BASE = '" + aux.Year.ToString() + "' and MES_BASE = '" + aux.Month.ToString() + "'";
                tblBasEnv = this.getDataSet(sql, ref conn);
                if (tblBasEnv.Tables[0].Rows.Count > 0)
                    if (!tblBasEnv.Tables[0].Rows[0][0].ToString().Equals(""))
                        pathGrav = tblBasEnv.Tables[0].Rows[0]["PATH_BASE"].ToString();
                tblBasEnv.Dispose();
                tblBasEnv = null;
            }
            return retorno;
        }

        /// <summary>
        /// Counts which instalment cptCurr is within the period cpt1..cpt2 and returns "PP/TT".
        /// Each value may be "MM/YYYY" or "MMYYYY"; a '/' is inserted after the month when missing.
        /// Returns empty when either end ends in "9999", either end is empty, or cpt2 is before
        /// cptCurr.
        /// </summary>
        public string getReferByCpt(String cptCurr, string cpt1, String cpt2)
        {
            String retorno = "";
            if (cpt1.EndsWith("9999") || (cpt2.EndsWith("9999")))
                return "";
            else
            {
                if (!cpt1.Equals("") && !cpt2.Equals(""))
                {
                    if (cptCurr.IndexOf("/") < 0)
                        cptCurr = cptCurr.Insert(2, "/");
                    if (cpt1.IndexOf("/") < 0)
                        cpt1 = cpt1.Insert(2, "/");
                    if (cpt2.IndexOf("/") < 0)
                        cpt2 = cpt2.Insert(2, "/");
                    DateTime cptAux1 = DateTime.Parse("01/" + cpt1);
                    DateTime cptAux2 = DateTime.Parse("01/" + cpt2);
                    DateTime cptAuxCurr = DateTime.Parse("01/" + cptCurr);
                    retorno = "";
                    int qtdTot = 0;
                    int parcela = 0;
                    // Walks month by month from cpt1 to cpt2, counting every month in qtdTot and
                    // those not after cptCurr in parcela. Example: cpt1 01/Y, cpt2 06/Y, cptCurr
                    // 03/Y gives 6 months, 3 of them reached, so "03/06".
                    if (cptAux2 >= cptAuxCurr)
                    {
                        while (cptAux1 <= cptAux2)
                        {
                            if (cptAuxCurr >= cptAux1)
                                parcela++;
                            cptAux1 = cptAux1.AddMonths(1);
                            qtdTot++;
                        }
                    }
                    if (qtdTot > 0)
                        retorno = parcela.ToString().PadLeft(2, '0') + "/" + qtdTot.ToString().PadLeft(2, '0');
                }
                return retorno;
            }
        }

        /// <summary>
        /// Builds the reference text shown beside an event row. linItems must carry EVVIN_TIPEV,
        /// QUANT_EVENT, CODIG_EVENT and CODIG_VINCU, plus CODIG_RESUM when the fixed period gives
        /// no result; novDescrEvto is only overwritten when a Folha.Ferias record or a non-blank
        /// COMPL_EVENT is found, otherwise it keeps the caller's text.
        /// </summary>
        public string getRefer(DataRow linItems, String compet, ref IDbConnection conn, ref String novDescrEvto)
        {
            String retorno="";
            String auxR = "";
            // A non-blank REFER_TIPEV overrides the built-in unit suffixes below.
            if (Funcoes.columExist(linItems, "REFER_TIPEV"))
                auxR = linItems["REFER_TIPEV"].ToString().Trim();
            // EXIBE_REFER "2" suppresses the reference entirely, before any query runs.
            if (Funcoes.columExist(linItems.Table, "EXIBE_REFER"))
                if (linItems["EXIBE_REFER"].ToString().Equals("2"))
                    return "";
            // Type "1": the quantity plus a unit, added only when the table has HORIS_SERVI; e.g.
            // QUANT_EVENT "30" with HORIS_SERVI "0" and no REFER_TIPEV gives "30D", and with "1"
            // gives "30Hs".
            if (linItems["EVVIN_TIPEV"].ToString().Equals("1"))
            {
                retorno = linItems["QUANT_EVENT"].ToString();
                if (Funcoes.columExist(linItems.Table, "HORIS_SERVI"))
                {
                    if (!auxR.Equals(""))
                        retorno += auxR;
                    else 
                        if (linItems["HORIS_SERVI"].ToString().Equals("1"))
                            retorno += "Hs";
                        else
                            retorno += "D";
                }
            }
            else
            {
                retorno = "";
                String comp1 = "";
                String comp2 = "";
                // Single quotes in the key values are doubled so they stay inside the SQL
                // literals.
                String sqlAux = "select COMP1_EVENT, COMP2_EVENT from EVEN_FIXO where CODIG_EVENT = '" + linItems["CODIG_EVENT"].ToString().Replace("'", "''")
                    + "' and CODIG_VINCU = '" + linItems["CODIG_VINCU"].ToString().Replace("'", "''") + "'";
                DataSet tblEvFi = this.getDataSet(sqlAux, ref conn);
                if (tblEvFi.Tables[0].Rows.Count > 0)
                    if (!tblEvFi.Tables[0].Rows[0][0].ToString().Equals(""))
                    {
                        comp1 = tblEvFi.Tables[0].Rows[0]["COMP1_EVENT"].ToString();
                        comp2 = tblEvFi.Tables[0].Rows[0]["COMP2_EVENT"].ToString();
                    }
                tblEvFi.Dispose();
                tblEvFi = null;
                // Both ends of the fixed period are checked as "01/MM/YYYY" dates; a bad one is
                // blanked after a message, and comp2 is only checked when comp1 passed. A blank
                // end skips getReferByCpt, leaving retorno empty.
                if (!comp1.Equals("") && !comp2.Equals(""))
                {
                    if (!Funcao.valData("01/" + comp1.Insert(2,"/")))
                    {
                        comp1 = "";
                        Funcao.msgErroSimpl("Erro no período do evento fixo: " + linItems["CODIG_EVENT"].ToString() + " da matrícula: " +
                            linItems["CODIG_VINCU"].ToString() + "!!!");
                    }
                    else
                    {
                        if (!Funcao.valData("01/" + comp2.Insert(2, "/")))
                        {
                            comp2 = "";
                            Funcao.msgErroSimpl("Erro no período do evento fixo: " + linItems["CODIG_EVENT"].ToString() + " da matrícula: " +
                                linItems["CODIG_VINCU"].ToString() + "!!!");
                        }
                    }
                }
                if (!comp1.Equals("") && !comp2.Equals(""))
                    retorno = this.getReferByCpt(compet, comp1, comp2);
                // Reached when there is no fixed period, it is invalid, open-ended ("9999"), or
                // already over; the REFER_RESUMO row for this summary and event then decides the
                // text.
                if (retorno.Equals(""))
                {
                    bool criterioRef = false;
                    String comp3 = "";
                    String comp4 = "";
                    String descCalculo = "";
                    sqlAux = "select CODIG_RESUM, REFER_EVENT, COMPE_EVENT, COMPL_EVENT from REFER_RESUMO where CODIG_RESUM = '" + linItems["CODIG_RESUM"].ToString().Replace("'", "''")
                        + "' and CODIG_EVENT = '" + linItems["CODIG_EVENT"].ToString().Replace("'", "''") + "'";
                    DataSet tblReferResum = this.getDataSet(sqlAux, ref conn);
                    if (tblReferResum.Tables[0].Rows.Count > 0)
                        if (!tblReferResum.Tables[0].Rows[0][0].ToString().Equals(""))
                        {
                            criterioRef = true;
                            comp3 = tblReferResum.Tables[0].Rows[0]["REFER_EVENT"].ToString();
                            comp4 = tblReferResum.Tables[0].Rows[0]["COMPE_EVENT"].ToString();
                            descCalculo = tblReferResum.Tables[0].Rows[0]["COMPL_EVENT"].ToString();
                        }
                    tblReferResum.Dispose();
                    tblReferResum = null;
                    // Types "23" and "18" take their description from the Folha.Ferias record for
                    // CODIG_RESUM, with AquiInic and AquiFinal appended without time; CODIG_RESUM
                    // must parse as an int. This runs before the COMPL_EVENT check, so a non-blank
                    // COMPL_EVENT replaces it.
                    if (linItems["EVVIN_TIPEV"].ToString().Equals("23") || (linItems["EVVIN_TIPEV"].ToString().Equals("18")))
                    {
                        Folha.Ferias fer = new Folha.Ferias();
                        fer = fer.getFerByResum(int.Parse(linItems["CODIG_RESUM"].ToString()));
                        if (!Funcao.chavNula(fer))
                            novDescrEvto = linItems["DESCR_TIPEV"].ToString() + " ("+Funcoes.getDatSemHor(fer.AquiInic.Value.ToString())+"-"+Funcoes.getDatSemHor(fer.AquiFinal.Value.ToString())+")";
                        fer = null;
                    }
                    if (criterioRef)
                    {
                        if (!descCalculo.Trim().Equals(""))
                            novDescrEvto = descCalculo.ToString();
                        // COMPE_EVENT wins over REFER_EVENT and gets a '/' after its first two
                        // characters, so "MMYYYY" becomes "MM/YYYY".
                        if (comp4.Equals(""))
                            retorno = comp3.ToString();
                        else
                        {
                            retorno = comp4.ToString();
                            retorno = retorno.Insert(2, "/");
                        }
                    }
                    else
                    {
                        // Without a REFER_RESUMO row the quantity is shown as stored; a suffix is
                        // added only when it parses as a number above zero: REFER_TIPEV when set,
                        // "%" for the listed types, "Hs" for "12" and "13", and nothing for any
                        // other type.
                        retorno = linItems["QUANT_EVENT"].ToString();
                        double vlrDbAux = 0;
                        double.TryParse(linItems["QUANT_EVENT"].ToString(), out vlrDbAux);
                        if (vlrDbAux > 0)
                        {
                            if (auxR.Equals(""))
                            {
                                if (linItems["EVVIN_TIPEV"].ToString().Equals("8") || linItems["EVVIN_TIPEV"].ToString().Equals("10") || linItems["EVVIN_TIPEV"].ToString().Equals("3") || linItems["EVVIN_TIPEV"].ToString().Equals("4") ||
                                     linItems["EVVIN_TIPEV"].ToString().Equals("5") || linItems["EVVIN_TIPEV"].ToString().Equals("9") || linItems["EVVIN_TIPEV"].ToString().Equals("18") || linItems["EVVIN_TIPEV"].ToString().Equals("27") ||
                                     linItems["EVVIN_TIPEV"].ToString().Equals("31") || linItems["EVVIN_TIPEV"].ToString().Equals("34") || linItems["EVVIN_TIPEV"].ToString().Equals("36"))
                                    retorno += "%";
                                else
                                    if (linItems["EVVIN_TIPEV"].ToString().Equals("12") || linItems["EVVIN_TIPEV"].ToString().Equals("13"))
                                    retorno += "Hs";
                            }
                            else
                                retorno += auxR;
                        }
                    }
                }
            }
            return retorno;
        }

        public String NomUsLog
        {
            get { return this.nomUsLog; }
            set { this.nomUsLog = value; }
        }

        public byte NivUsuar
        {
            get { return this.nivUsuar; }
            set { this.nivUsuar = value; }
        }

        public int AdmLog
        {
            get { return admLog; }
            set { admLog = value; }
        }



        /// <summary>
        /// gravBinOrac shows its error message only when this is above zero.
        /// </summary>
        public int UsuarLog
        {
        get { return usuarLog; }
        set { usuarLog = value; }
        }

        

        /// <summary>
        /// Replaces senha with a value derived from the digits of the user name, or from the
        /// database name for PostgreSql. The value is left-padded with zeros to 14 characters (inserCarac
        /// with Align.left fills on the left). The first 8 characters are then divided by 32 and cut at
        /// the comma. Example: "12345678901234" gives 12345678/32 = 385802.4375, so "385802".
        /// </summary>
        private void ajusConOcle_Pg()
        {//deriva a senha a partir dos numeros do usuario (ou do nome do banco no PostgreSql)
            string aux = Funcao.soNumero(this.usuario);
            // For PostgreSql the digits of usuario are dropped and the whole database name is
            // used, so the first eight characters of the padded value must parse as a number.
            if (this.BancoDados == Banco.PostgreSql)
                aux = this.nomeBD;
            aux = Funcao.inserCarac(Tipos.Align.left, aux, 14, '0');
            decimal retorno = decimal.Parse(aux.Remove(8));
            retorno = retorno / 4 / 8;
            String auxSenha = retorno.ToString();
            // Only the integer part is kept; when ToString yields no ',' the text is used whole.
            int inPoAux = auxSenha.IndexOf(",");
            if (inPoAux > 0)
                auxSenha = auxSenha.Remove(inPoAux);
            this.senha = auxSenha;
        }

        /// <summary>
        /// Reads namBanco, pathBanco, userBanco and passBanco from row 0 of the first table, the
        /// last two through Funcao.getDecript. For Oracle and PostgreSql the stored password is
        /// then replaced by ajusConOcle_Pg, which must run after usuario and nomeBD are set because
        /// it derives senha from them; the file is read a second time by ajustServPort for the
        /// server entry.
        /// </summary>
        private void carrBanco()
        {
            DataSet tblArqSys = new DataSet();
            tblArqSys.ReadXml(this.arqXML);
            this.nomeBD = tblArqSys.Tables[0].Rows[0]["namBanco"].ToString();
            this.path = tblArqSys.Tables[0].Rows[0]["pathBanco"].ToString();
            this.usuario = Funcao.getDecript(tblArqSys.Tables[0].Rows[0]["userBanco"].ToString());
            this.senha = Funcao.getDecript(tblArqSys.Tables[0].Rows[0]["passBanco"].ToString());
            if (this.BancoDados == Conexao.Banco.PostgreSql)
                this.usuario = "postgres";
            if (this.BancoDados == Banco.Oracle || this.BancoDados == Banco.PostgreSql)
                this.ajusConOcle_Pg();
            tblArqSys = null;
            this.ajustServPort(this.arqXML);
        }

        #region Campos
        public string Path
        {
            set { path = value; }
            get { return path; }
        }
        public string Usuario
        {
            set { usuario = value; }
            get { return usuario; }
        }
        public string Senha
        {
            set { senha = value; }
            get { return senha; }
        }
        public string NomeBD
        {
            set { nomeBD = value; }
            get { return nomeBD; }
        }
        public Banco BancoDados
        {
            set { bancoDados = value; }
            get { return bancoDados; }
        }
        #endregion

        //retorna a conexao
        private IDbConnection getConn(string connString)
        {
            IDbConnection conexao = null;

            try
            {
                // Only creates the provider connection object; it is not opened. A constructor
                // error, such as a malformed string, is shown in a message box and gives null.
                switch (this.BancoDados)
                {
                    case Banco.MySQL:
                        conexao = new MySql.Data.MySqlClient.MySqlConnection(connString);
                        break;
                    case Banco.Firebird:
                        conexao = new FirebirdSql.Data.FirebirdClient.FbConnection(connString);
                        break;
                    case Banco.PostgreSql:
                        conexao = new Npgsql.NpgsqlConnection(connString);
                        break;
                    case Banco.Oracle:
                        conexao = new System.Data.OracleClient.OracleConnection(connString);
                        break;
                    case Banco.Dbf:
                        conexao = new System.Data.OleDb.OleDbConnection(connString);
                        break;
                    case Banco.SqlServer:
                        conexao = new System.Data.SqlClient.SqlConnection(connString);
                        break;
                    case Banco.Access:
                        conexao = new System.Data.OleDb.OleDbConnection(connString);
                        break;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erro ao tentar conectar. Erro : " + exc.ToString());
                return null;
            }

            return conexao;
        }


        public IDbConnection getConexao()
        {
            string stringAux = "";
            // Path is the server for MySQL and PostgreSql, the data source for Oracle, the file
            // for Firebird, SqlServer and Access, and the folder for the dBase IV Jet provider.
            // Firebird always points at localhost port 3050 with dialect 3, and PostgreSql at port
            // 5432.
            switch (this.BancoDados)
            {
                case Banco.MySQL:
                    stringAux = "server=" + this.Path
                                + ";user id=" + this.Usuario
                                + ";password=" + this.Senha
                                + ";database=" + this.NomeBD + ";charset=utf8;";
                    break;
                case Banco.Firebird:
                    stringAux = this.StrConnAux + "User=" + this.Usuario + ";" +
                    "Password=" + this.Senha + ";" +
                    // the server takes the path as given: a Windows path (drive folders with backslashes) gets this system's separator
                    "Database=" + (System.IO.Path.DirectorySeparatorChar == '/' ? this.Path.Replace('\\', '/') : this.Path) + ";" +
                    "DataSource=localhost;Port=3050;Dialect=3;";

                    break;
                case Banco.PostgreSql:
                    stringAux = "Server=" + this.Path + ";Port=5432;"
                                + "User Id=" + this.Usuario + ";Password=" + this.Senha
                                + ";Database=" + this.NomeBD + ";";
                    break;
                case Banco.Oracle:
                    stringAux = "Data Source=" + this.Path + ";User Id=" + this.usuario + ";Password=" + this.senha + ";";
                    break;
                case Banco.Dbf:
                    stringAux = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                                "Data Source=" + this.Path + ";Extended Properties=dBase IV;";
                    break;
                case Banco.SqlServer:
                    // SqlServer attaches the Path file to the local SQLEXPRESS user instance with
                    // Windows authentication, so Usuario and Senha play no part.
                    stringAux = "Data Source=.\\SQLEXPRESS;AttachDbFilename=" + this.Path + ";Integrated Security=True; Connect Timeout=30;User Instance=True";
                    break;
                case Banco.Access:
                    stringAux = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path;
                    break;
            }

            return this.getConn(stringAux);
        }

        /// <summary>
        /// Collapses a doubled "where where" for every provider, then, for Oracle only, rewrites
        /// each quoted literal in the WHERE part that contains '/' and passes Funcao.valData into
        /// TO_DATE('...','DD/MM/YYYY'), so day-first date text is compared as a date.
        /// </summary>
        public void ajusWherOracle(ref String sql)
        {
            sql = sql.Replace("where where", "where");
            if (!(this.BancoDados == Banco.Oracle))
                return;
            String whereAux = Funcao.getWhere(sql);
            if (whereAux.Trim().Equals(""))
                return;
            String dataAux = "";

            String novWhere = "";
            bool naoMudouCar = false;
            // dataAux holds the text since the last quote; an opening quote resets it to "'" and a
            // closing quote completes the literal. Example: x = '<d>/<m>/<y>' copies "x =
            // '<d>/<m>/<y>" into novWhere, then on the closing quote removes the literal and its
            // opening quote (length + 1 characters) and appends
            // TO_DATE('<d>/<m>/<y>','DD/MM/YYYY'); naoMudouCar keeps the closing quote from being
            // copied.
            for (int xc = 0; xc < whereAux.Length; xc++)
            {
                naoMudouCar = false;
                if (whereAux[xc].ToString().Equals("'"))
                {
                    dataAux += "'";
                    if (!dataAux[0].ToString().Equals("'"))
                        dataAux = "'";
                    else
                    {
                        dataAux = dataAux.Remove(0, 1);
                        dataAux = dataAux.Remove(dataAux.Length - 1);
                        if (dataAux.IndexOf("/") >= 0)
                            if (Funcao.valData(dataAux))
                            {
                                novWhere = novWhere.Remove(novWhere.Length - (dataAux.Length + 1));
                                novWhere += "TO_DATE('" + dataAux + "','DD/MM/YYYY')";
                                naoMudouCar = true;
                            }
                        dataAux = "";
                    }
                }
                else
                    dataAux += whereAux[xc].ToString();
                if (!naoMudouCar)
                    novWhere += whereAux[xc].ToString();
            }
            // The whole original WHERE text is swapped for the rewritten one by plain string
            // replacement.
            sql = sql.Replace(whereAux, novWhere);
        }

        public IDbDataAdapter getDataAdapter(String sql, ref IDbConnection conexao)
        {
            // Applies the Oracle WHERE rewrite first. When conexao is null a new connection is
            // made and handed back through the ref parameter.
            this.ajusWherOracle(ref sql);
            if (conexao == null)
                conexao = this.getConexao();
            if (conexao.State == ConnectionState.Closed)
                conexao.Open();
            IDbDataAdapter retorno = null;
            try
            {
                switch (this.BancoDados)
                {
                    case Banco.MySQL:
                        // For MySQL the connection is closed before the command is created; the
                        // command is bound to it through CreateCommand.
                        conexao.Close();
                        MySql.Data.MySqlClient.MySqlCommand myComm = (MySql.Data.MySqlClient.MySqlCommand)conexao.CreateCommand();
                        myComm.CommandText = sql;
                        MySql.Data.MySqlClient.MySqlDataAdapter mySQLAdap = new MySql.Data.MySqlClient.MySqlDataAdapter(myComm);
                        retorno = mySQLAdap;
                        myComm = null;
                        mySQLAdap = null;
                        break;
                    case Banco.Firebird:
                        FirebirdSql.Data.FirebirdClient.FbConnection cnxAux = (FirebirdSql.Data.FirebirdClient.FbConnection)conexao;
                        retorno = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(sql, cnxAux);
                        break;
                    case Banco.PostgreSql:
                        Npgsql.NpgsqlConnection postGresConn = (Npgsql.NpgsqlConnection)conexao;
                        retorno = new Npgsql.NpgsqlDataAdapter(sql, postGresConn);
                        break;
                    case Banco.Dbf:
                        retorno = new System.Data.OleDb.OleDbDataAdapter(sql, (System.Data.OleDb.OleDbConnection)conexao);
                        break;
                    case Banco.Oracle:
                        retorno = new System.Data.OracleClient.OracleDataAdapter(sql, (System.Data.OracleClient.OracleConnection)conexao);
                        break;
                    case Banco.SqlServer:
                        retorno = new System.Data.SqlClient.SqlDataAdapter(sql, (System.Data.SqlClient.SqlConnection)conexao);
                        break;
                    case Banco.Access:
                        retorno = new System.Data.OleDb.OleDbDataAdapter(sql, (System.Data.OleDb.OleDbConnection)conexao);
                        break;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erro na funcao getDataAdapter! Mens Interna: " + exc.ToString());
            }
            finally
            {
                // The connection is closed in finally, so the returned adapter's Fill has to open
                // it again; DbDataAdapter.Fill opens and then closes a connection it finds closed.
                if (conexao.State == ConnectionState.Open)
                    conexao.Close();
            }
            return retorno;
        }

        public IDbCommand getCommand()
        {
            IDbCommand retorno = null;
            // The command comes back with no connection or text; Dbf has no case and returns null.
            switch (this.BancoDados)
            {
                case Banco.MySQL:
                    retorno = new MySql.Data.MySqlClient.MySqlCommand();
                    break;
                case Banco.Firebird:
                    retorno = new FirebirdSql.Data.FirebirdClient.FbCommand();
                    break;
                case Banco.PostgreSql:
                    retorno = new Npgsql.NpgsqlCommand();
                    break;
                case Banco.Oracle:
                    retorno = new System.Data.OracleClient.OracleCommand();
                    break;
                case Banco.SqlServer:
                    retorno = new System.Data.SqlClient.SqlCommand();
                    break;
                case Banco.Access:
                    retorno = new System.Data.OleDb.OleDbCommand();
                    break;
            }
            return retorno;
        }

        public IDbDataParameter getParam()
        {
            IDbDataParameter retorno = null;
            switch (this.BancoDados)
            {
                case Banco.MySQL:
                    retorno = new MySql.Data.MySqlClient.MySqlParameter();
                    break;
                case Banco.Firebird:
                    retorno = new FirebirdSql.Data.FirebirdClient.FbParameter();
                    break;
                case Banco.PostgreSql:
                    retorno = new Npgsql.NpgsqlParameter();
                    break;
                case Banco.Oracle:
                    retorno = new System.Data.OracleClient.OracleParameter();
                    break;
            }
            return retorno;
        }

        public IDataReader getDR(String sql, ref IDbConnection conexao)
        {
            IDataReader dataReaderRetorno = null;
            try
            {
                // Runs the query on conexao, creating one when null and returning it through the
                // ref parameter, and leaves it open because the reader needs it; the caller must
                // close the reader.
                this.ajusWherOracle(ref sql);
                if (conexao == null)
                    conexao = this.getConexao();
                if (conexao.State == ConnectionState.Closed)
                    conexao.Open();
                IDbCommand comandoAux = conexao.CreateCommand();
                comandoAux.Connection = conexao;
                comandoAux.CommandText = sql;
                try
                {
                    // A failing first execution is retried once after closing and reopening the
                    // connection; if the retry fails too, the outer catch shows the SQL and error
                    // in a message box and null is returned.
                    dataReaderRetorno = comandoAux.ExecuteReader();
                }
                catch
                {
                    conexao.Close();
                    conexao.Open();
                    dataReaderRetorno = comandoAux.ExecuteReader();
                }
                comandoAux = null;
                GC.Collect();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erro na execução da consulta: " + sql + " Mens Interna: " + exc.ToString());
            }
            return dataReaderRetorno;
        }


        // inicia a tabela de performance
        public void inicPerform()
        {//TABELA	ORDEM	INICI_INSTRU	FINAL_INSTRU	TEMPO_GASTO  SQL
            // Only creates the table when none exists, so a second call keeps rows already logged.
            if (FtblPerform == null)
            {
                FtblPerform = new DataTable();
                FtblPerform.Columns.Add("TABELA");
                FtblPerform.Columns.Add("ORDEM", typeof(int));
                FtblPerform.Columns.Add("INICI_INSTRU");
                FtblPerform.Columns.Add("FINAL_INSTRU");
                FtblPerform.Columns.Add("TEMPO_GASTO");
                FtblPerform.Columns.Add("SQL");
            }
        }
        // retorna a tabela de performance
        public DataTable getTblperform()
        {
            return FtblPerform;
        }
        // finaliza a tabela de performance
        public void finalPerform()
        {
            // Disposing and clearing the field turns logging off for later queries.
            if (FtblPerform != null)
            {
                FtblPerform.Dispose();
                FtblPerform = null;
            }
        }

        public void addRegPerform(String nomTbl, DateTime antes, DateTime depois, String instrSQL)
        {
            // ORDEM numbers rows from 1 in insertion order. TEMPO_GASTO parses the TimeSpan text
            // as a time of day, e.g. 1.25 s gives "00:00:01.2500000" and is stored as
            // "00:00:01.250"; start and end keep only hour to millisecond.
            if (FtblPerform != null)
                FtblPerform.Rows.Add(nomTbl, FtblPerform.Rows.Count + 1, antes.ToString("HH:mm:ss.fff"), depois.ToString("HH:mm:ss.fff"),
                    DateTime.Parse((depois - antes).ToString()).ToString("HH:mm:ss.fff"), instrSQL);
        }

        private DataSet auxgetDataSet(string sql,ref IDbConnection conexao,Boolean comMsg, ref String msgErro)
        {
            // The _MENOR_ marker in the SQL text becomes '<' before anything else, including the
            // text that is logged.
            sql = sql.Replace("_MENOR_", "<");
            msgErro = "";
            DateTime iniSql = DateTime.MinValue;

            String auxReg = "";
            // With logging on, the table name logged is the word after the first FROM, found
            // case-insensitively: "select * from BASES where X" gives "BASES"; without FROM it is
            // the first word of the SQL.
            if (FtblPerform != null)
            {
                iniSql = DateTime.Now;
                String auxTbl = sql;
                int inPoAux = auxTbl.ToUpper().IndexOf("FROM");
                if (inPoAux >= 0)
                {
                    auxTbl = auxTbl.Substring(inPoAux + 4).Trim();                    
                }
                inPoAux = auxTbl.IndexOf(" ");
                if (inPoAux > 0)
                    auxReg = auxTbl.Remove(inPoAux);
                else
                    auxReg = auxTbl;
            }

            DataSet dataSetRetorno = null;
            IDbConnection conex = null;
            try
            {
                // Works on its own connection from getConexao, which finally closes and disposes
                // whether Fill succeeds or not.
                conex = this.getConexao();
                IDbDataAdapter dataAdapter = this.getDataAdapter(sql, ref conex);
                // Every provider except MySQL gets a 240-second command timeout.
                if (!this.BancoDados.Equals(Banco.MySQL))
                    dataAdapter.SelectCommand.CommandTimeout = 240;
                dataSetRetorno = new DataSet();
                dataAdapter.Fill(dataSetRetorno);
                // PostgreSql column names in the first table are upper-cased, so callers can read
                // them by the same upper-case names used for the other providers, e.g.
                // "MAIOR_MES".
                if (this.BancoDados == Conexao.Banco.PostgreSql)
                    if (dataSetRetorno != null)
                        if (dataSetRetorno.Tables[0] != null)
                        {
                            for (int auxPG = 0; auxPG < dataSetRetorno.Tables[0].Columns.Count; auxPG++)
                                dataSetRetorno.Tables[0].Columns[auxPG].ColumnName = dataSetRetorno.Tables[0].Columns[auxPG].ColumnName.ToUpper();
                        }
                dataAdapter = null;
                GC.Collect();
            }
            catch (Exception exc)
            {                
                    // Errors are not shown here: the text goes to msgErro and the result is null;
                    // only the msgErro overload of getDataSet passes the text back, the other two
                    // discard it.
                    msgErro = "Erro na execução da consulta do banco: (" + this.BancoDados.ToString() + ") " + sql + " Mens Interna: " + exc.ToString();
                    dataSetRetorno = null;

            }
            finally
            {
                if (conex != null)
                {
                    if (conex.State == ConnectionState.Open)
                        conex.Close();
                    conex.Dispose();
                    conex = null;
                }
            }

            // Logged after the connection is released, so the time includes opening, filling and
            // closing.
            if (FtblPerform != null)
            {
                DateTime fimSql = DateTime.Now;
                this.addRegPerform(auxReg, iniSql, fimSql, sql);
            }

            return dataSetRetorno;
        }

        public DataSet getDataSet(String sql, ref IDbConnection conexao)
        {
            String msgErro="";
            // Returns null on any query error, with the message dropped; use the msgErro overload
            // to get the text.
            return auxgetDataSet(sql, ref conexao, true, ref msgErro);
        }

        public DataSet getDataSet(String sql, ref IDbConnection conexao, Boolean comMsg)
        {
            String msgErro="";
            return auxgetDataSet(sql, ref conexao, comMsg, ref msgErro);
        }

        public DataSet getDataSet(String sql, ref IDbConnection conexao, ref String msgErro)
        {
            return auxgetDataSet(sql, ref conexao, false, ref msgErro);
        }


        public DataTable getTblByDR(String sql, ref IDbConnection conexao, Boolean comMsg)
        {
            // Reads every row into a new DataTable, then closes the reader; the connection opened
            // by getDR stays open and, if it was created there, is returned through conexao.
            IDataReader drAux = this.getDR(sql, ref conexao);
            DataTable dtRet = new DataTable();
            dtRet.Load(drAux);
            drAux.Close();
            drAux.Dispose();
            return dtRet;
        }

        /// <summary>
        /// Runs the optional insert, then selects a row whose first column is an Oracle LOB and
        /// writes the bytes into it inside a transaction. Returns false only when an exception
        /// escapes. Errors in the LOB write roll back the transaction and return false.
        /// </summary>
        public bool gravBinOrac(byte[] arqEmBytes, String sqlInsAux, String sqlSelAux, System.Data.OracleClient.OracleCommand cmd)
        {
            bool retorno = true;
            try
            {
                // An empty sqlInsAux skips the insert; otherwise it runs in its own open and close
                // cycle before the select.
                if (!sqlInsAux.Equals(""))
                {
                    if (cmd.Connection.State != ConnectionState.Open)
                        cmd.Connection.Open();
                    cmd.CommandText = sqlInsAux;
                    cmd.ExecuteScalar();
                    cmd.Connection.Close();
                }
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();
                cmd.CommandText = sqlSelAux;
                // The select must return the target LOB as its first column; Read positions on the
                // first row.
                System.Data.OracleClient.OracleDataReader oOraDr = cmd.ExecuteReader();
                oOraDr.Read();

                System.Data.OracleClient.OracleTransaction oOraTrans = cmd.Connection.BeginTransaction();

                System.Data.OracleClient.OracleLob oOraLob = oOraDr.GetOracleLob(0);
                try
                {
                    oOraLob.Write(arqEmBytes, 0, arqEmBytes.Length);
                }
                catch
                {
                    oOraTrans.Rollback();
                    throw;
                }
                // The connection stays open after the method returns; only the transaction is
                // ended here.
                oOraTrans.Commit();
                oOraTrans = null;
                oOraDr = null;
                oOraLob = null;
            }
            catch (Exception exc)
            {
                retorno = false;
                if (this.UsuarLog > 0)
                    MessageBox.Show("Erro ao gravar binario. Mens Interna: " + exc.ToString());
            }
            return retorno;
        }
        
        /// <summary>
        /// Replaces qqClassVazia.Campos with one StrSYRELINField per column of tbl, each sized
        /// "(100)" and named after the column. chavsPrim lists key names between '|' characters; a
        /// column is a key only when "|NAME|" is found at an index above 0, e.g. " |ID|NOME|" marks
        /// ID and NOME.
        /// </summary>
        public static void addCpoClassByTbl(ref SYRELINClassBD qqClassVazia, String nomTbl, String chavsPrim, DataTable tbl)
        {
            ArrayList cpoAux = new ArrayList();
            StrSYRELINField novCpo;
            for (int xcCols = 0; xcCols < tbl.Columns.Count; xcCols++)
            {
                novCpo = new StrSYRELINField();
                novCpo.NomTable = nomTbl;
                novCpo.NomField = tbl.Columns[xcCols].ColumnName;
                novCpo.TamField = "(100)";
                if (chavsPrim.IndexOf("|" + tbl.Columns[xcCols].ColumnName + "|") > 0)
                    novCpo.isChavPrim = true;
                cpoAux.Add(novCpo);
            }
            qqClassVazia.Campos = new SYRELINField[cpoAux.Count];
            cpoAux.CopyTo(qqClassVazia.Campos);
            cpoAux.Clear();
        }
    }
}
