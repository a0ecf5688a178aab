/*
 * Static database helpers for the payroll application, all working through the shared connection
 * fields ObjConexao and Conn. getSequencial hands out primary-key codes from the SEQUENCIAL
 * control table, with both overloads serialised on one lock so the read and the write of a counter
 * happen as one step. aplicScript runs a SQL script file statement by statement, and ajustData
 * rewrites date literals for a few tax tables first. execTblInic seeds a new database:
 * configuration row, message files, HTML models, then each table in TblIniciais.xml is deleted and
 * reloaded through carrBDXmlInd. monXMLVazio writes XML templates whose two-letter file prefixes
 * set the order in which carrBDComXML loads them back.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using Componentes.SYRELIN.Bases;
using Folha.forms;
using comum;

namespace Folha.classes
{
    /// <summary>
    /// Summary description for infoBD.
    /// </summary>
    public partial class infoBD
    {
        #region Métodos usados pela aplicação para acessar o DB
        /// <summary>
        /// Lock shared by both getSequencial overloads, so a caller of one overload waits for a
        /// caller of the other.
        /// </summary>
        private static readonly object travaSeq = new object();

        /// <summary>
        /// Loads the dataset from getRPMConf and writes each named table into its matching class
        /// through utils.gravTBLObj, giving the key column for each. The dataset is disposed only
        /// after all eight writes finish.
        /// </summary>
        public static void setTblsRPMConf()
        {
            DataSet dsQueries = getRPMConf();
            utils.gravTBLObj(dsQueries.Tables["BANCO"], new Banco(), new string[] { "CODIG_BANCO" }, null);
            utils.gravTBLObj(dsQueries.Tables["RPM_SETOR"], new RPMSetor(), new string[] { "CODIG_SETOR" }, null);
            utils.gravTBLObj(dsQueries.Tables["RPMCARGO"], new RPMCargo(), new string[] { "CODIG_CARGO" }, null);
            utils.gravTBLObj(dsQueries.Tables["RPM_EVENTO"], new RPMEvento(), new string[] { "CODIG_RPMEV" }, null);
            utils.gravTBLObj(dsQueries.Tables["DESLIGAMENTO"], new Desligamento(), new string[] { "CODIG_DESLIG" }, null);
            utils.gravTBLObj(dsQueries.Tables["PLANOFOLHA"], new PlanoFolha(), new string[] { "CODIG_PLANO" }, null);
            utils.gravTBLObj(dsQueries.Tables["TIPOAFASTAM"], new global::Folha.TipoAfastam(), new string[] { "CODIG_TIPAF" }, null);
            utils.gravTBLObj(dsQueries.Tables["MOD_TRABALHO"], new ModTrabalho(), new string[] { "CODIG_MODAL" }, null);
            dsQueries.Dispose();
            dsQueries = null;
        }

        public static void setOpcBanco(string DiretEXE)
        {
            // Reads the "Banco" setting, with "FIREBIRD" as the default when it is not configured.
            string VlrOpcao = utils.getVlrConfig(DiretEXE, "Banco", "FIREBIRD");

            // The comparison is on the upper-cased value, so "mysql" selects MySQL, and any
            // unrecognised value, such as "SQLSERVER", falls through to Firebird.
            switch (VlrOpcao.ToUpper())
            {
                case "MYSQL": Banco = Conexao.Banco.MySQL; break;

                case "ORACLE": Banco = Conexao.Banco.Oracle; break;

                case "POSTGRESQL": Banco = Conexao.Banco.PostgreSql; break;

                default: Banco = Conexao.Banco.Firebird; break;
            }
        }

        /// <summary>
        /// Gera o sequencial e já insere na tabela do Sequencial de todas as tabelas.
        /// </summary>
        /// <param name="chavPrim">Campo primário da tabela.</param>
        /// <param name="codReserv">Códigos que estão reservados e não poderão ser usados.</param>
        /// <returns>Próximo código para ser usado.</returns>
        /// 
        public static int getSequencial(SYRELINField chavPrim, int[] codReserv = null)
        {
            int iSeq = 0;
            string SQL;
            string ListaRes = "";
            bool Ins = false;
            bool achouRec = false;

            // Both overloads take the same lock before their busy-wait, so calls to either
            // overload are serialised against each other and the read and update of SEQUENCIAL
            // run as one step.
            Monitor.Enter(travaSeq);
            // Waits while FTaConsSeq1 is set. This method sets the flag for its whole body and
            // clears it in the finally block before releasing the lock.
            while (FTaConsSeq1)
            {
                Thread.Sleep(1);
            }

            try
            {
                FTaConsSeq1 = true;
                // Single quotes in the table name are doubled so it can sit inside a SQL string
                // literal, for example O'X becomes O''X. A null name becomes an empty string.
                string tabSQL = (chavPrim.NomTable ?? "").Replace("'", "''");
                SQL = "select ULTIM_SEQUE from SEQUENCIAL where TABEL_SEQUE = '" + tabSQL + "'";
                DataSet dsSeq = ObjConexao.getDataSet(SQL, ref Conn);

                // A row counts as found only when its value is non-empty. If the stored value is
                // not numeric, TryParse leaves iSeq at 0 but the update path is still taken, so
                // the code handed out is 1.
                if (dsSeq.Tables[0].Rows.Count > 0)
                    if (!dsSeq.Tables[0].Rows[0][0].ToString().Equals(""))
                    {
                        int.TryParse(dsSeq.Tables[0].Rows[0][0].ToString(), out iSeq);
                        achouRec = true;
                    }

                // No row, or a row with an empty value, sends the method down the insert path,
                // which seeds the counter from the data table itself.
                if (!achouRec)
                    Ins = true;

                // The candidate code is the last stored value plus one. For example, a stored 4
                // gives 5.
                iSeq++;

                // Each reserved code is checked once, in array order, and the candidate moves up
                // by one on a match. With last 4 and reserved {5, 6}, 5 matches and becomes 6,
                // then 6 matches and becomes 7.
                if (codReserv != null)
                {
                    foreach (int iRes in codReserv)
                    {
                        if (iSeq == iRes)                        
                            iSeq += 1;                        

                        // Builds a quoted list such as "'5', '6', " for the NOT IN filter. Its
                        // trailing comma and space are removed before use.
                        ListaRes += "'" + iRes + "', ";
                    }
                }

                ExecBanco Ex = new ExecBanco(ObjConexao, ref Conn);
                dsSeq.Dispose();
                dsSeq = null;

                // With no counter row, the next code is the highest existing key plus one,
                // ignoring reserved codes. For example, keys 1..8 with 5 reserved give max 8 and
                // code 9.
                if (Ins)
                {
                    SQL = "select max(" + chavPrim.NomField + ") from " + chavPrim.NomTable;

                    if (!ListaRes.Trim().Equals(""))
                    {
                        // Removes the trailing ", " left by the loop, so "'5', '6', " becomes
                        // "'5', '6'".
                        ListaRes = ListaRes.Remove(ListaRes.Length - 2);
                        SQL += " where " + chavPrim.NomField + " not in (" + ListaRes + ")";
                    }

                    dsSeq = ObjConexao.getDataSet(SQL, ref Conn);

                    // An empty table returns a null max, so iSeq keeps the value worked out from
                    // the counter and the reserved codes (1 when nothing is reserved).
                    if (dsSeq.Tables[0].Rows.Count > 0)
                        if (!dsSeq.Tables[0].Rows[0][0].ToString().Equals(""))
                        {
                            int.TryParse(dsSeq.Tables[0].Rows[0][0].ToString(), out iSeq);
                            iSeq++;
                        }

                    // The stored value is the code being returned, so the next call reads it and
                    // adds one.
                    SQL = "insert into SEQUENCIAL (ULTIM_SEQUE, TABEL_SEQUE) values(" + iSeq + ", '" + tabSQL + "')";
                }
                else
                    SQL = "update SEQUENCIAL set ULTIM_SEQUE = " + iSeq + " where TABEL_SEQUE = '" + tabSQL + "'";

                // Only the insert path leaves a second dataset open, so it is released here.
                if (dsSeq != null)
                {
                    dsSeq.Dispose();
                    dsSeq = null;
                }

                // The counter write runs inside the lock, so a concurrent caller cannot read the
                // old value before it is saved.
                Ex.alterBD(SQL);
                Ex = null;
                GC.Collect();
            }
            finally
            {
                // Runs even when a query throws, so the flag and the lock are always released. The
                // exception still reaches the caller.
                FTaConsSeq1 = false;
                Monitor.Exit(travaSeq);
            }

            return iSeq;
        }

        /// <summary>
        /// Gera o sequencial e já insere na tabela do Sequencial de todas as tabelas.
        /// </summary>
        /// <param name="Tabela">Nome da tabela que deseja o sequencial.</param>
        /// <param name="codReserv">Códigos que estão reservados e não poderão ser usados.</param>
        /// <returns>Valor do Sequencial que gerou.</returns>
        public static int getSequencial(string Tabela, int[] codReserv = null, int qtdAdd = 0)
        {
            int iSeq = 0;
            string SQL;
            string ListaRes = "";
            bool Ins = false;
            bool achouRec = false;

            Monitor.Enter(travaSeq);
            // Uses its own flag, FTaConsSeq2, but the same lock as the field overload.
            while (FTaConsSeq2)
            {
                Thread.Sleep(1);
            }

            try
            {
                FTaConsSeq2 = true;
                // Quotes are escaped the same way as in the field overload. A null table name
                // becomes an empty string.
                string tabSQL = (Tabela ?? "").Replace("'", "''");
                SQL = "select ULTIM_SEQUE from SEQUENCIAL where TABEL_SEQUE = '" + tabSQL + "'";
                DataSet dsSeq = ObjConexao.getDataSet(SQL, ref Conn);

                if (dsSeq.Tables[0].Rows.Count > 0)
                    if (!dsSeq.Tables[0].Rows[0][0].ToString().Equals(""))
                    {
                        // A non-numeric stored value parses to 0 and still counts as found, so the
                        // update path stores 1 (or qtdAdd).
                        int.TryParse(dsSeq.Tables[0].Rows[0][0].ToString(), out iSeq);
                        achouRec = true;
                    }

                if (!achouRec)
                    Ins = true;

                iSeq++;

                if (codReserv != null)
                {
                    foreach (int iRes in codReserv)
                    {
                        if (iSeq == iRes)
                            iSeq += 1;

                        // Builds the list of reserved codes.
                        ListaRes += "'" + iRes + "', ";
                    }
                }

                ExecBanco Ex = new ExecBanco(ObjConexao, ref Conn);
                dsSeq.Dispose();
                dsSeq = null;

                // Without a counter row, this overload does not look at the data table. It starts
                // at 1, or at qtdAdd when a block is asked for, so qtdAdd 5 stores and returns 5
                // for the block 1..5.
                if (Ins)
                {
                    iSeq = 1;
                    if (qtdAdd > 0)
                        iSeq = qtdAdd;

                    SQL = "insert into SEQUENCIAL (ULTIM_SEQUE, TABEL_SEQUE) values(" + iSeq + ", '" + tabSQL + "')";
                }
                else
                {
                    // Moves to the end of the block. For example, stored 10 with qtdAdd 5 gives
                    // 11, then 15, which is stored and returned for the block 11..15.
                    if (qtdAdd > 0)
                        iSeq += (qtdAdd - 1);
                    SQL = "update SEQUENCIAL set ULTIM_SEQUE = " + iSeq + " where TABEL_SEQUE = '" + tabSQL + "'";
                }

                // The counter is written while the lock is still held.
                Ex.alterBD(SQL);
                Ex = null;
                GC.Collect();
            }
            finally
            {
                // Cleared in finally so a failed query does not leave later callers spinning on
                // the flag.
                FTaConsSeq2 = false;
                Monitor.Exit(travaSeq);
            }

            return iSeq;
        }

        /// <summary>
        /// Tells whether a script line starts a data-changing statement. The first word, up to the
        /// first space, must be INSERT, CREATE, ALTER, UPDATE or DELETE, in any case.
        /// </summary>
        private static bool inicValid(string linha)
        {
            bool funcRetorno = true;
            string funcAuxStr = "";
            linha = linha.Trim();

            // A line with no space after trimming fails the test. So does an empty line or a line
            // like "COMMIT;", because IndexOf gives -1 or the word stands alone. A tab after the
            // verb is not treated as a separator.
            if (linha.IndexOf(" ") > 0)
            {
                funcAuxStr = linha.Remove(linha.IndexOf(" ")).ToUpper().Trim();
                funcRetorno = (funcAuxStr.Equals("INSERT") || funcAuxStr.Equals("CREATE") || funcAuxStr.Equals("ALTER") || funcAuxStr.Equals("UPDATE") || funcAuxStr.Equals("DELETE"));
            }
            else
                funcRetorno = false;
            
            return funcRetorno;
        }
       
        /// <summary>
        /// Rewrites the date values of the listed columns in a single-row INSERT statement into the
        /// backend's date syntax through Ex.getFormDatSQL. The column list and the value list are
        /// walked in step, one comma-separated item at a time.
        /// </summary>
        private static void ajustData(string[] CpoData, ref string linha, string auxIDTbl)
        {
            ExecBanco Ex = new ExecBanco(ObjConexao, ref Conn);
            // Takes the text after the table prefix plus two characters, which skips the space and
            // opening parenthesis, and cuts it at VALUES to get the column list.
            string campos = linha.Substring(linha.ToUpper().IndexOf(auxIDTbl) + auxIDTbl.Length + 2).Trim();
            campos = campos.Remove(campos.ToUpper().IndexOf("VALUES")).Trim();
            // Skips "VALUES" plus two more characters to reach the first value.
            string valores = linha.Substring(linha.ToUpper().IndexOf("VALUES") + 8);
            string campo;
            string valor;
            string guarda;

            if (valores[0].Equals("("))
                valores = valores.Remove(0, 1);
            // Trailing ")" on the columns, and a trailing ";" and then ")" on the values, are
            // removed so the last items split cleanly.
            if (campos[campos.Length - 1].ToString().Equals(")"))
                campos = campos.Remove(campos.Length - 1);
            if (valores[valores.Length - 1].ToString().Equals(";"))
                valores = valores.Remove(valores.Length - 1);
            if (valores[valores.Length - 1].ToString().Equals(")"))
                valores = valores.Remove(valores.Length - 1);

            while (!campos.Equals(""))
            {
                if (campos.IndexOf(",") >= 0)
                    campo = campos.Substring(0, campos.IndexOf(",")).Trim();
                else
                    campo = campos.Trim();

                // A quoted value ends at the sequence "'," and not at a plain comma, so commas
                // inside a quoted text do not split it. An unquoted value ends at the next comma.
                if (valores[0].Equals("'"[0]))
                {
                    valores = valores.Remove(0, 1);
                    guarda = "',";
                }
                else
                    guarda = ",";
                
                if (valores.IndexOf(guarda) >= 0)
                {
                    valor = valores.Substring(0, valores.IndexOf(guarda)).Trim();
                    // Both lists advance together past the item just read, keeping each column
                    // paired with its value.
                    campos = campos.Substring(campos.IndexOf(",") + 1);
                    valores = valores.Substring(valores.IndexOf(guarda) + guarda.Length).Trim();
                }
                else
                {
                    // The last value has no delimiter after it, so it takes the rest of the text
                    // and drops its closing quote. Clearing both lists ends the loop.
                    valor = valores.Trim();
                    if (valor[valor.Length - 1].ToString().Equals("'"))
                        valor = valor.Remove(valor.Length - 1);
                    campos = "";
                    valores = "";
                }

                foreach (string sAux in CpoData)
                {
                    // A matching value laid out as yyyy-mm-dd is reordered to dd/mm/yyyy for
                    // Funcoes.StrToDate. Replace swaps every occurrence of that text in the whole
                    // statement, not only the one in this column.
                    if (sAux.Equals(campo))
                        linha = linha.Replace(valor, Ex.getFormDatSQL(Funcoes.StrToDate(valor.Substring(8) + "/" + valor.Substring(5, 2) + "/" + valor.Substring(0, 4))));
                }
            }

            Ex = null;
        }

        /// <summary>
        /// Runs a SQL script file on the database, with a progress and cancel dialog. The file is
        /// read twice: once to count lines for the progress total, and once to execute.
        /// </summary>
        public static void aplicScript(string arqScript)
        {
            utils.inicParada("AGUARDE, executando o Script...");
            ExecBanco Ex = new ExecBanco(ObjConexao, ref Conn);
            StreamReader MyFile = new StreamReader(arqScript);
            string auxStr;
            string SQL = "";
            auxStr = MyFile.ReadLine();
            int i = 0;

            while (auxStr != null)
            {
                i++;
                auxStr = MyFile.ReadLine();
            }

            MyFile.Close();
            MyFile = new StreamReader(arqScript);
            auxStr = MyFile.ReadLine();

            while (auxStr != null)
            {
                // Cancelling stops the run. Statements already executed stay applied.
                if (utils.cancParada(i, true))
                    break;
                
                // A line is taken when it starts a recognised statement or when a statement is
                // already being gathered. Lines outside a statement, such as comments or SELECTs,
                // are skipped.
                if (inicValid(auxStr) || !(SQL.Trim().Equals("")))
                {
                    SQL += " " + auxStr.Trim();

                    // An empty line inside a statement does not end it.
                    if (auxStr.EndsWith(";"))
                    {
                        SQL = SQL.Trim();

                        // Only inserts into these five tables get their start-date column
                        // rewritten. The test is a substring search on the upper-cased statement.
                        if (SQL.ToUpper().IndexOf("INSERT INTO INSS") >= 0)
                            ajustData(new string[] { "INICI_INSS" }, ref SQL, "INSERT INTO INSS");
                        else if (SQL.ToUpper().IndexOf("INSERT INTO IPM") >= 0)
                            ajustData(new string[] { "INICI_IPM" }, ref SQL, "INSERT INTO IPM");
                        else if (SQL.ToUpper().IndexOf("INSERT INTO IRRF") >= 0)
                            ajustData(new string[] { "INICI_IRRF" }, ref SQL, "INSERT INTO IRRF");
                        else if (SQL.ToUpper().IndexOf("INSERT INTO SAL_FAM") >= 0)
                            ajustData(new string[] { "INICI_SALFA" }, ref SQL, "INSERT INTO SAL_FAM");
                        else if (SQL.ToUpper().IndexOf("INSERT INTO SAL_MINIMO") >= 0)
                            ajustData(new string[] { "INICI_SALMI" }, ref SQL, "INSERT INTO SAL_MINIMO");

                        // Every semicolon is removed, including any inside string literals, before
                        // the statement is executed.
                        Ex.alterBD(SQL.Replace(";", ""));
                        SQL = "";
                    }
                }

                auxStr = MyFile.ReadLine();
            }

            MyFile.Close();
            Ex = null;
            utils.finalParada();
        }

        /// <summary>
        /// Stores the message files conf1.dat and conf2.dat through gravMensBib, passing the file
        /// index 1 or 2. A file that does not exist is skipped.
        /// </summary>
        public static void gravMensBiblica()
        {
            //Variáveis usadas para a gravação dos binários
            string strName = "";
            System.IO.FileStream fs;
            System.IO.BinaryReader br;
            byte[] Binary;

            utils.inicParada("AGUARDE, gravando as mensagens...");
            // An empty database name, or a PostgreSQL backend, uses the application's Dados
            // folder. Otherwise the files are looked for in the folder of the database file given
            // by Funcao.getDirArq.
            if (Conn.Database.Trim().Equals("") || Banco == Conexao.Banco.PostgreSql)
                strName = Application.StartupPath + "\\Dados";
            else
                strName = Componentes.SYRELIN.Bases.Funcao.getDirArq(Conn.Database);
            
            for (int i = 1; i < 3; i++)
                if (File.Exists(strName + "\\conf" + i.ToString() + ".dat"))
                {
                    //Lê os bytes e grava no campo do tipo binary
                    fs = new System.IO.FileStream(strName + "\\conf" + i.ToString() + ".dat", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    br = new System.IO.BinaryReader(fs);
                    // The whole file is read into memory. The int cast limits this to files
                    // smaller than 2 GB.
                    Binary = br.ReadBytes(((int)fs.Length));
                    br.Close();
                    fs.Close();

                    gravMensBib(Binary, i);
                }

            utils.finalParada();
        }

        /// <summary>
        /// Grava as informações que não são exportadas e iniciais para o Banco de dados
        /// </summary>
        /// <param name="opcInicial">Retornará com o valor da opção selecionada para a Importação das Tabelas Iniciais</param>
        public static void execTblInic(ref string opcInicial)
        {
            // Decides whether the TIPO_EVENTO table is deleted and reloaded. A false value leaves
            // that table untouched.
            bool manterEvPadrao = true;
            //Guarda a opção selecionada para executar a importação inicial
            opcInicial = "1";
            frmOpcoes4 Tela = new frmOpcoes4();
            Tela.rbOpcao_1.Text = "Iniciar o sistema com base vazia para inserção manual dos dados";
            Tela.rbOpcao_2.Text = "Utilizando um assistente para importações diversas";
            Tela.rbOpcao_3.Text = "Importar os dados da Base da Folha Layout";
            Tela.rbOpcao_4.Text = "Outras importações definidas no servidor WEB";
           
            if (Tela.ShowDialog() == DialogResult.OK)
            {
                if (Tela.rbOpcao_2.Checked)
                    opcInicial = "2";
                else if (Tela.rbOpcao_3.Checked)
                    opcInicial = "3";
                else if (Tela.rbOpcao_4.Checked)
                {
                    opcInicial = "4";
                    //Se for outras importações não deve excluir os dados da tabela de evento padrão.
                    manterEvPadrao = false;
                }
            }

            Tela.Dispose();
            string arqXML = Application.StartupPath + "\\TblIniciais.xml";
            DataSet dsTblIniciais = new DataSet();
            dsTblIniciais.ReadXml(arqXML);
            string SQL;
            ExecBanco Ex = new ExecBanco(ObjConexao, ref Conn);
            Configuracao objConfigInsert = new Configuracao();
            objConfigInsert.Chave.Value = "1";

            // When setVlrObjChave returns false for key "1", a configuration row is inserted with
            // both version fields set from getVersao.
            if (!objConfigInsert.setVlrObjChave())
            {
                objConfigInsert.VersBD.Value = getVersao();
                objConfigInsert.VersEXE.Value = getVersao();
                objConfigInsert.inserir();
            }

            objConfigInsert = null;

            //Grava a mensagem na tabela Configuracao
            gravMensBiblica();

            utils.inicParada("AGUARDE, gravando as modelos...");
            // Every file in modelosHtml is stored through gravModel under its name up to the first
            // dot, upper-cased. For example, recibo.v2.html is stored as RECIBO. A file name
            // without a dot makes Remove throw.
            string[] sArqMods = Directory.GetFiles(Application.StartupPath + "\\modelosHtml");
            FileStream fs;
            BinaryReader br;
            byte[] Binary;
            FileInfo arqmod;

            foreach (string arqMod in sArqMods)
            {
                fs = new FileStream(arqMod, FileMode.Open, FileAccess.Read);
                br = new BinaryReader(fs);
                Binary = br.ReadBytes(((int)fs.Length));                
                arqmod = new FileInfo(arqMod);
                gravModel(Binary, arqmod.Name.Remove(arqmod.Name.IndexOf(".")).ToUpper(), false);
                arqmod = null;
                br.Close();
                fs.Close();
            }

            utils.finalParada();

            // Only option 2 asks the question, and only when ehSofDiar is false. Answering Yes
            // deletes and reloads TIPO_EVENTO, and No leaves it as it is.
            if (opcInicial.Equals("2"))
                if (!frmPrincipal.ehSofDiar())
                    manterEvPadrao = MessageBox.Show("Deseja manter o cadastro de Eventos Padrão?", "Sistemas Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

            bool ignoreAssistent = false;
            // Tables are handled in the order they appear in the XML file. Each one is emptied,
            // then reloaded by carrBDXmlInd, which reads the whole file again for each table.
            for (int j = 0; j < dsTblIniciais.Tables.Count; j++)
            {
                ignoreAssistent = false;

                if (!manterEvPadrao)
                    ignoreAssistent = dsTblIniciais.Tables[j].TableName.Equals("TIPO_EVENTO");

                if (!ignoreAssistent)
                {
                    SQL = "delete from " + dsTblIniciais.Tables[j].TableName;
                    Ex.alterBD(SQL);
                    carrBDXmlInd(arqXML, dsTblIniciais.Tables[j].TableName);
                }
            }

            Ex = null;
            dsTblIniciais.Dispose();
            dsTblIniciais = null;
        }

        /// <summary>
        /// Writes one XML template per class, each holding a single row with every column of the
        /// class's main table set to an empty string. The default list is fixed, and pegTodos uses
        /// getAllClassBD instead.
        /// </summary>
        public static void monXMLVazio(Boolean pegTodos)
        {
            EventPadrao eFixAcum = new EventFixo();
            EventPadrao eFolhAcum = new ItemFolha();
            SYRELINClassBD[] objsClasse = new SYRELINClassBD[] { new Secao(), new Setor(), new TipoEvento(), new Instituicao(), new Progressao(), 
                                                         new ItemProgress(), new UnidControl(), new UnidGestor(), new UnidOrcam(), 
                                                         new Cargo(), new Nivel(), new Servidor(), new ServiVincul(), eFixAcum, 
                                                         new Dependente(), new Afastamento(), new Ferias(), new Folha(), 
                                                         new ResumoFolha(), eFolhAcum, new Rescisao(), new ContasUG(), new Conveniado(),
                                                         new Configuracao(), new Usuario(), new UsuarSecre(), new Atestado(), new Portaria(),
                                                         new CargoSalario(), new NivelSalario() };
            if (pegTodos)
                objsClasse = getAllClassBD();

            //Prefixo de duas letras para manter a ordem dos arquivos gerados
            string letras = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int iLetra1 = 0;
            int iLetra2 = 0;
            string dirXML = utils.getVlrConfig(Application.StartupPath, "dir_bdVazio", "D:\\C#\\Folha\\bd vazio\\");

            foreach (SYRELINClassBD objClasse in objsClasse)
            {
                // The main table is the table of the first field. Fields that belong to other
                // tables are left out of the template.
                string NomTable = objClasse.Campos[0].NomTable;
                DataSet dsGeraXml = new DataSet();
                dsGeraXml.DataSetName = NomTable;
                string NomTbl = objClasse.ToString().Substring(objClasse.ToString().IndexOf(".") + 1);
                dsGeraXml.Tables.Add(NomTable);

                foreach (SYRELINField CpoCar in objClasse.Campos)
                    if (CpoCar.NomTable == NomTable)
                        dsGeraXml.Tables[NomTable].Columns.Add(CpoCar.NomField);

                DataRow RwGeraXml = dsGeraXml.Tables[NomTable].NewRow();

                foreach (SYRELINField CpoCar in objClasse.Campos)
                    if (CpoCar.NomTable == NomTable)
                        RwGeraXml[CpoCar.NomField] = "";

                dsGeraXml.Tables[NomTable].Rows.Add(RwGeraXml);
                // File names get a two-letter prefix: AA, AB, through AZ, then BA. For example,
                // the 27th class gets BA. With more than 676 classes the index runs past the
                // alphabet and throws. The configured directory must end with a separator, because
                // the name is appended directly.
                dsGeraXml.WriteXml(dirXML + letras[iLetra1].ToString() + letras[iLetra2].ToString() + NomTbl.ToLower() + ".xml");

                iLetra2++;
                if (iLetra2 == 26)
                {
                    iLetra2 = 0;
                    iLetra1++;
                }
            }
        }

        /// <summary>
        /// Retorna objeto de acordo com o parâmetro informado e pesquisa em todos os objetos de classe da aplicação.
        /// </summary>
        /// <param name="nomTabela">Nome da tabela a ser pesquisada.</param>
        /// <returns>Retorna a classe de acordo com a tabela informada.</returns>
        public static SYRELINClassBD classByName(String nomTabela)
        {
            // Returns the first class whose first field's table name matches exactly, with case,
            // or null when none matches.
            SYRELINClassBD objRetorno = null;
            SYRELINClassBD[] objsClasse = getAllClassBD();

            foreach (SYRELINClassBD ObjClasse in objsClasse)
                if (ObjClasse.Campos[0].NomTable == nomTabela)
                {
                    objRetorno = ObjClasse;
                    break;
                }

            return objRetorno;
        }

        /// <summary>
        /// Retorna o campo de acordo com o parâmetro informado e pesquisa em todos os objetos de classe da aplicação.
        /// </summary>
        /// <param name="nomCampo">Nome do Campo a ser pesquisado.</param>
        /// <returns>Retorna o campo de acordo com o parâmetro informado e pesquisa em todos os objetos de classe da aplicação.</returns>
        public static SYRELINField campoByName(String nomCampo)
        {
            SYRELINField objRetorno = null;
            SYRELINClassBD[] objsClasse = getAllClassBD();

            // Returns the first field with this exact name, searching the classes in getAllClassBD
            // order. Only null is ever returned when nothing matches.
            foreach (SYRELINClassBD ObjClasse in objsClasse)
                foreach (SYRELINField CampoClasse in ObjClasse.Campos)
                    if (CampoClasse.NomField.Equals(nomCampo))
                        return CampoClasse;

            return objRetorno;
        }

        /// <summary>
        /// Carrega no banco de dados os registros de uma tabela a partir do arquivo XML informado.
        /// </summary>
        /// <param name="arqXML">Arquivo a ser importado.</param>
        /// <param name="nomTbl">Nome da tabela que se deseja ser gerada.</param>
        public static void carrBDXmlInd(String arqXML, String nomTbl)
        {
            SYRELINClassBD objClasse;
            /*Este dataset faz a leitura do arquivo XML. O nome do arquivo deverá ser o mesmo da tabela XML para que seus
            dados sejam inseridos na respectiva tabela do SQL*/
            DataSet dsGeraXml = null;

            try
            {
                dsGeraXml = new DataSet();
                // Reads the XML file into a dataset, then copies each row into the class's fields
                // and inserts it.
                dsGeraXml.ReadXml(arqXML);

                // An empty table name falls back to the dataset name, which monXMLVazio sets to
                // the table name.
                if (nomTbl.Equals(""))
                    nomTbl = dsGeraXml.DataSetName;

                objClasse = classByName(nomTbl);
                utils.inicParada("Processando a tabela: " + nomTbl + "...");
                int iSeqMax = 0;
                int iSeqCod;

                foreach (DataRow RwGeraXml in dsGeraXml.Tables[nomTbl].Rows)
                {
                    // The row count is passed as the progress total. Cancelling stops the import,
                    // and rows already inserted stay.
                    if (utils.cancParada(dsGeraXml.Tables[nomTbl].Rows.Count, true))
                        break;

                    for (int i = 0; i < dsGeraXml.Tables[nomTbl].Columns.Count; i++)
                        objClasse.fieldByName(dsGeraXml.Tables[nomTbl].Columns[i].ToString().Trim(), true).Value = RwGeraXml[i].ToString();

                    iSeqCod = 0;
                    int.TryParse(objClasse.Campos[0].Value.ToString(), out iSeqCod);

                    if (iSeqCod > iSeqMax)
                        iSeqMax = iSeqCod;

                    // Rows whose first field is empty or "0" are not inserted. This skips the
                    // all-empty row in monXMLVazio's templates.
                    if (!(objClasse.Campos[0].Value.Equals("")) && !(objClasse.Campos[0].Value.Equals("0")))
                        objClasse.inserir();
                }
            }
            catch (Exception ErroGrv)
            {
                // Any error, including an unknown table that gives a null class, is reported with
                // the dataset name. It is not rethrown, so a caller that loads several files moves
                // on to the next one.
                Funcao.mensErro("Erro na tabela: " + dsGeraXml.DataSetName, ErroGrv.ToString());
            }
            finally
            {
                utils.finalParada();
            }
        }

        /// <summary>
        /// Carrega todo o banco de dados através do parâmetro pastXML e vai processando todos os arquivos que estejam
        /// no formato XML até que não exista nenhum.
        /// </summary>
        /// <param name="pastXML">A pasta onde estão os arquivos XML.</param>
        public static void carrBDComXML(string pastXML)
        {
            SYRELINClassBD[] objsClasse = getAllClassBD();
            string prefTable = "*.xml";
            string[] fileEntries = Directory.GetFiles(pastXML, prefTable);
            System.Collections.ArrayList outrasTbls = new System.Collections.ArrayList();
            foreach (string fileName in fileEntries)
                outrasTbls.Add(fileName);

            // Sorting the full paths lets the two-letter prefixes written by monXMLVazio set the
            // load order.
            outrasTbls.Sort();

            for (int i = 0; i < outrasTbls.Count; i++)
            {
                carrBDXmlInd(outrasTbls[i].ToString(), "");
            }
        }

        /// <summary>
        /// Returns the query column expressions paired with their display labels. Some expressions
        /// carry their own "as" alias, and SV.QTHOR_MES appears twice, the second time aliased as
        /// HORA_SEMANAL.
        /// </summary>
        public static campConsulta[] getAllCpoCons(bool addSvEx)
        {
            campConsulta[] campos = new campConsulta[] {
                new campConsulta { Nome = "SV.CODIG_VINCU", Display = "MATRICULA" }, new campConsulta { Nome = "S.NOMES_SERVI", Display = "NOME" },
                new campConsulta { Nome = "S.CPF_SERVI", Display = "CPF" }, new campConsulta { Nome = "S.IDENT_SERVI", Display = "IDENTIDADE_NUMERO" }, 
                new campConsulta { Nome = "S.ORGAO_IDENT", Display = "IDENTIDADE_ORGAO" }, new campConsulta { Nome = "S.EXPED_IDENT", Display = "IDENTIDADE_EMISSAO" }, 
                new campConsulta { Nome = "SV.CODIG_CARGO", Display = "CARGO_CODIGO" }, new campConsulta { Nome = "CG.DESCR_CARGO as CARGO", Display = "CARGO_NOME" }, 
                new campConsulta { Nome = "SV.FUNCA_SERVI", Display = "FUNCAO_CODIGO" }, new campConsulta { Nome = "FC.DESCR_CARGO as FUNCAO", Display = "FUNCAO_NOME" }, 
                new campConsulta { Nome = "SV.CODIG_EMPRE", Display = "SECRETARIA_CODIGO" }, new campConsulta { Nome = "SEC.DESCR_SECRE", Display = "SECRETARIA_NOME" }, 
                new campConsulta { Nome = "SV.SECAO_SERVI", Display = "SETOR_CODIGO" }, new campConsulta { Nome = "SC.DESCR_SECAO", Display = "SETOR_NOME" }, 
                new campConsulta { Nome = "SV.CODIG_SETOR", Display = "VINCULO_CODIGO" }, new campConsulta { Nome = "ST.DESCR_SETOR", Display = "VINCULO_NOME" }, 
                new campConsulta { Nome = "S.LOGRA_SERVI", Display = "ENDERECO_RUA" }, new campConsulta { Nome = "S.NRRES_SERVI", Display = "ENDERECO_NUMERO" }, 
                new campConsulta { Nome = "S.BAIRR_SERVI", Display = "ENDERECO_BAIRRO" }, new campConsulta { Nome = "S.CIDAD_SERVI", Display = "ENDERECO_CIDADE" }, 
                new campConsulta { Nome = "CG.VALOR_CARGO", Display = "CARGO_VALOR" }, new campConsulta { Nome = "SV.DTADM_SERVI", Display = "ADMISSAO" }, 
                new campConsulta { Nome = "S.NUMER_TITUL", Display = "TITULO_NUMERO" }, new campConsulta { Nome = "S.ZONA_TITUL", Display = "TITULO_ZONA" }, 
                new campConsulta { Nome = "S.SECAO_TITUL", Display = "TITULO_SECAO" }, new campConsulta { Nome = "S.PASEP_SERVI", Display = "PASEP" }, 
                new campConsulta { Nome = "S.DTNAS_SERVI", Display = "NASCIMENTO_DATA" }, new campConsulta { Nome = "S.CIDAD_NASCI", Display = "NASCIMENTO_CIDADE" }, 
                new campConsulta { Nome = "S.ESTAD_NASCI", Display = "NASCIMENTO_UF" }, new campConsulta { Nome = "S.MAE_SERVI", Display = "MAE" }, 
                new campConsulta { Nome = "S.PAI_SERVI", Display = "PAI" }, new campConsulta { Nome = "SV.POSSE_SERVI", Display = "POSSE" }, new campConsulta { Nome = "S.AGENC_SERVI", Display = "AGENCIA" }, 
                new campConsulta { Nome = "S.CONTA_SERVI", Display = "CONTA" }, new campConsulta { Nome = "SV.SETOR_LIVRE", Display = "LOTACAO LIVRE" }, 
                new campConsulta { Nome = "SV.FINAL_CONTR", Display = "FIM DO CONTRATO" }, new campConsulta { Nome = "SV.AQUIS_SERVI", Display = "PER.AQUISITIVO" }, 
                new campConsulta { Nome = "S.FONE_SERVI", Display = "TELEFONE" }, new campConsulta { Nome = "SV.DTDEM_SERVI", Display = "DEMISSAO" }, 
                new campConsulta { Nome = "S.GRINS_SERVI", Display = "ESCOLARIDADE" }, new campConsulta { Nome = "S.EMAIL_SERVI", Display = "E-MAIL" }, 
                new campConsulta { Nome = "S.SEXO_SERVI", Display = "SEXO" }, new campConsulta { Nome = "S.CODIG_SERVI", Display = "CODIGO_INTERNO" }, 
                new campConsulta { Nome = "S.NUMER_CTPS", Display = "CTPS_NUMERO" }, new campConsulta { Nome = "S.SERIE_CTPS", Display = "CTPS_SERIE" }, 
                new campConsulta { Nome = "S.DRT_CTPS", Display = "CTPS_ESTADO" }, new campConsulta { Nome = "S.EMISS_CTPS", Display = "CTPS_DTEMISSAO" }, 
                new campConsulta { Nome = "S.NUMER_REGIS", Display = "REGNASC_NUMERO" }, new campConsulta { Nome = "S.LIVRO_REGIS", Display = "REGNASC_LIVRO" }, 
                new campConsulta { Nome = "S.FOLHA_REGIS", Display = "REGNASC_FOLHA" }, new campConsulta { Nome = "S.NUMER_CNH", Display = "CNH_NUMERO" }, 
                new campConsulta { Nome = "S.CATEG_CNH", Display = "CNH_CATEGORIA" }, new campConsulta { Nome = "S.RESER_SERVI", Display = "RESERVISTA_NUMERO" }, 
                new campConsulta { Nome = "S.ESTAD_SERVI", Display = "ENDERECO_UF" }, new campConsulta { Nome = "SV.QTHOR_MES", Display = "HORAS_MES" }, 
                new campConsulta { Nome = "SV.QTHOR_MES as HORA_SEMANAL", Display = "HORAS_SEMANA" }, new campConsulta { Nome = "SV.RECIB_ESOCI", Display = "REC_ESOCIAL" }, 
                new campConsulta { Nome = "SV.APOSE_ESPEC", Display = "APOS_ESPECIAL" }
            };

            // When asked, SVEX.MARGE_SERVI is appended as the last entry, so callers must include
            // the SVEX table in their query.
            if (addSvEx)
            {
                Array.Resize(ref campos, campos.Length + 1);
                campos[campos.Length - 1] = new campConsulta { Nome = "SVEX.MARGE_SERVI", Display = "MARGEM_FIXA" };
            }

            return campos;
        }
        #endregion
    }
}
