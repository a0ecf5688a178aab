/*
 * Keeps a per-CPF ledger of payroll deductions, debits and credits in a separate Firebird
 * database, one file per fiscal year when gerPorExerc holds and a single file otherwise. Each
 * Conta instance binds its fields to the LANCAMENTO table and, through conecta, opens the file for
 * the year given to the constructor; connConta and objCnxConta then back both ExecBco and the
 * parameterized helpers montCmdPar and getDataSetPar. Static routines read payroll, purchase and
 * adjustment data from the main database through infoBD, then create or update entries one row at
 * a time through new Conta instances. getSaldoTodExercCPF turns those entries into one row of
 * yearly debit and credit totals, which getSaldoCPF and impLctoResCPF read, while impLctoDetCPF
 * lists every entry. Most routines close the connection after each query and rely on montCmdPar or
 * the next lookup to reopen it.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using System.IO;
using System.Net;
using Folha.classes;
using Folha.forms;
using comum;

namespace Folha
{
    /// <summary>
    /// Instance state is tied to one year's database file, chosen when the object is built; the
    /// inherited key lookup, insert and update calls used here act on the LANCAMENTO fields set up
    /// in atualCampos.
    /// </summary>
    public class Conta : SYRELINClassBD
    {
        /// <summary>
        /// Configura o código da base de dados da algorix conforme o CPF/CNPJ passado.
        /// </summary> 
        public static string getCodConvAlgorix(string cnpj)
        {
            // Matching is exact string equality, so the CNPJ must be passed as bare digits with no
            // dots, slash or dash; any value outside the fixed list yields the empty string.
            string retorno = "";
            if (cnpj.Equals("22938658000181"))
                retorno = "00001";
            else if (cnpj.Equals("22980999000115"))
                retorno = "00002";
            if (cnpj.Equals("14031756000102"))
                retorno = "00180";
            if (cnpj.Equals("22938732000160"))
                retorno = "00505";
            return retorno;
        }

        /// <summary>
        /// Per-year mode is on only when the main company CNPJ equals one fixed value; it drives
        /// file naming in getNomGDB and decides whether the balance and report methods walk several
        /// years or just one.
        /// </summary>
        private static bool gerPorExerc() {
            return Empresa.CnpjPrinc.Equals("22980999000115");
        }

        /// <summary>
        /// With per-year mode, exercic 2015 gives "CONTA2015.GDB"; otherwise every year maps to
        /// "CONTA.GDB", so the argument is ignored and all years share one file.
        /// </summary>
        private static string getNomGDB(int exercic) {
            if (gerPorExerc())
                return "CONTA" + exercic.ToString() + ".GDB";
            else
                return "CONTA.GDB";
        }

        /// <summary>
        /// connConta is the live connection and objCnxConta the Conexao that produced it; conecta
        /// replaces both on success and sets objCnxConta to null on failure, which makes the next
        /// conecta retry instead of reusing.
        /// </summary>
        private IDbConnection connConta = null;
        private Conexao objCnxConta = null;
        private string FDirGDBs = "";

        /// <summary>
        /// Returns false at once when Empresa.TemConvWC is off. An existing connection is reused
        /// when its Database text contains the expected file name and objCnxConta is set; its open
        /// or closed state is not checked, so callers that closed it depend on montCmdPar to reopen
        /// it for parameterized queries.
        /// </summary>
        private bool conecta(int exercic, bool comMsg)
        {
            if (!Empresa.TemConvWC)
                return false;
            if (connConta != null)
                if (connConta.Database.Contains(getNomGDB(exercic)))
                    if (objCnxConta != null)
                        return true;
            bool retorno = false;
            string diretorio = "";
            string iPServ = "";
            // Configured paths take precedence: PATH_CONTA_COMP first, then PATH_DIGIT_GDB. The
            // directory is everything up to the last backslash, so "srv:C:\Dados\X.GDB" yields
            // "srv:C:\Dados\"; the value must contain a backslash, since Remove(-1) throws.
            string pathGDB = utils.getCfgExtra("PATH_CONTA_COMP", -1, "");
            if ( pathGDB.Equals("") )
                pathGDB = utils.getCfgExtra("PATH_DIGIT_GDB", -1, "");
            if (!pathGDB.Equals(""))
            {
                diretorio = pathGDB.Remove(pathGDB.LastIndexOf("\\")) + "\\";
                // On the server the host is swapped for localhost: the cut starts at the first "/"
                // (port separator) when it lies past position 0, else at the first ":". Example:
                // "srv/3050:C:\Dados\" becomes "/3050:C:\Dados\" and then
                // "localhost/3050:C:\Dados\".
                if (infoBD.ehOServidor(ref iPServ))
                {
                    int ind = diretorio.IndexOf("/");
                    if (!(ind > 0))
                        ind = diretorio.IndexOf(":");
                    diretorio = diretorio.Substring(ind);
                    // A machine name containing the checked marker gets a fixed local debugging
                    // path instead.
                    if (Dns.GetHostName().ToUpper().Contains("DEVHOST"))
                        diretorio = @"localhost/3050:D:\C#\Folha\bin\Debug\Dados\";
                    else
                        diretorio = "localhost" + diretorio;
                }
            }
            else
            {
                // Without a configured path, the host comes from HOST_SERV and the folder is the
                // Dados folder under the program directory on the server, or PATH_CONTAWC on a
                // client. Since the server path is never empty, only a client with no PATH_CONTAWC
                // is prompted; a blank answer aborts with false and any other answer is saved for
                // next time.
                string iPSCli = utils.getCfgExtra("HOST_SERV", -1, "");
                string pthContaWC = Application.StartupPath + "\\Dados";
                if (!infoBD.ehOServidor(ref iPServ))
                    pthContaWC = utils.getCfgExtra("PATH_CONTAWC", -1, "");
                if (pthContaWC.Equals(""))
                {
                    pthContaWC = @"C:\Folha\Dados";
                    pthContaWC = utils.inputQuery("Informe o Diretório para base CONTA.GDB:", pthContaWC);
                    if (pthContaWC.Trim().Equals(""))
                        return false;
                    utils.setCfgExtra("PATH_CONTAWC", -1, pthContaWC);
                }
                // The host gets a port suffix when it contains the marker, or becomes localhost on
                // the server. Example on a client: HOST_SERV "srv" and PATH_CONTAWC
                // "C:\Folha\Dados" give "srv:C:\Folha\Dados\" plus the file name.
                if (iPSCli.ToUpper().Contains("DEVHOST"))
                    iPSCli += "/3055";
                else if (infoBD.ehOServidor(ref iPServ))
                    iPSCli = "localhost";
                diretorio = iPSCli + ":" + pthContaWC + "\\";
            }
            diretorio += getNomGDB(exercic);
            // Any failure to build or open the connection is caught: objCnxConta is cleared and
            // the method returns false, with a message only when comMsg is true. The balance and
            // report loops pass false, so a year whose file cannot be opened is skipped quietly.
            try
            {
                objCnxConta = new Conexao(Conexao.Banco.Firebird, "CONTA", diretorio, "SYSDBA", "masterkey");
                connConta = objCnxConta.getConexao();
                connConta.Open();
                retorno = true;
            }
            catch (Exception exc)
            {
                objCnxConta = null;
                if (comMsg)
                    Funcao.msgErroSimpl("Erro ao tentar conectar/configurar à base CONTAS.GDB. Msg " + exc.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Opens conn when it is not already open, which is why callers may close the connection
        /// after every query. Builds a command with a single named parameter; the caller owns and
        /// disposes the returned command.
        /// </summary>
        private static IDbCommand montCmdPar(IDbConnection conn, string sql, string nomPar, object valor)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            IDbDataParameter par = cmd.CreateParameter();
            par.ParameterName = nomPar;
            par.Value = valor;
            cmd.Parameters.Add(par);
            return cmd;
        }

        /// <summary>
        /// Always runs against connConta, so conecta must have succeeded for the wanted year first.
        /// The whole reader is loaded into one DataTable exposed as Tables[0]; the connection is
        /// left open and callers close it.
        /// </summary>
        private DataSet getDataSetPar(string sql, string nomPar, object valor)
        {
            DataSet dts = new DataSet();
            DataTable dtt = new DataTable();
            using (IDbCommand cmd = montCmdPar(connConta, sql, nomPar, valor))
            using (IDataReader rdr = cmd.ExecuteReader())
                dtt.Load(rdr);
            dts.Tables.Add(dtt);
            return dts;
        }

        /// <summary>
        /// Closes and disposes connConta only when it is open; a connection already closed by
        /// callers is left untouched.
        /// </summary>
        public void Dispose()
        {
            if (connConta != null)
                if (connConta.State == ConnectionState.Open)
                {
                    connConta.Close();
                    connConta.Dispose();
                }
        }

        /// <summary>
        /// Field lengths come from the size text; column names and key flags are set in
        /// atualCampos. CHAVE_LANCA, TIPO_LANCA and CPF_LANCA together form the key, so one key
        /// value may appear once per entry type and CPF.
        /// </summary>
        StrSYRELINField chave = new StrSYRELINField("LANCAMENTO", "(15)");
        StrSYRELINField tipoLcto = new StrSYRELINField("LANCAMENTO", "(1)");
        StrSYRELINField cpf = new StrSYRELINField("LANCAMENTO", "(14)");
        DateTimeSYRELINField data = new DateTimeSYRELINField("LANCAMENTO");
        DateTimeSYRELINField dtAddLanca = new DateTimeSYRELINField("LANCAMENTO");
        IntSYRELINField compet = new IntSYRELINField("LANCAMENTO");
        DoubSYRELINField valor = new DoubSYRELINField("LANCAMENTO");
        StrSYRELINField historico = new StrSYRELINField("LANCAMENTO", "(150)");

        /// <summary>
        /// ExecBco is assigned only when conecta succeeds; remRFFolha checks it for null before
        /// use. atualCampos runs either way, so Campos is always filled.
        /// </summary>
        public Conta(int exercic)
        {
            FDirGDBs = Application.StartupPath + "\\Dados";
            if (conecta(exercic, true))
                ExecBco = new ExecBanco(objCnxConta, ref connConta);
            atualCampos();
        }

        /// <summary>
        /// Maps each field to its LANCAMENTO column and marks the three-part key; Campos lists the
        /// fields this instance exposes to the inherited key lookup, insert and update calls used
        /// below.
        /// </summary>
        private void atualCampos()
        {
            chave.NomField = "CHAVE_LANCA";
            chave.isChavPrim = true;
            tipoLcto.NomField = "TIPO_LANCA";
            tipoLcto.isChavPrim = true;
            cpf.NomField = "CPF_LANCA";
            cpf.isChavPrim = true;
            data.NomField = "DATA_LANCA";
            dtAddLanca.NomField = "DTADD_LANCA";
            compet.NomField = "COMPE_LANCA";
            valor.NomField = "VALOR_LANCA";
            historico.NomField = "HISTO_LANCA";
            Campos = new SYRELINField[] { chave, tipoLcto, cpf, data, dtAddLanca, compet, valor, historico };
        }

        /// <summary>
        /// The filter argument is ignored; the query screen is opened on this instance.
        /// </summary>
        public override void Consultar( string wherAux )
        {
            Consulta consult = new Consulta(this);
            consult.getConsulta();
            consult = null;
        }

        /// <summary>
        /// Runs only on the machine that infoBD reports as the server, and first records that
        /// machine's name in HOST_SERV, which conecta on clients reads as the host. When the year
        /// file is missing it is created from the binary stored in the Atualiza record named by the
        /// template file, then LANCAMENTO is created and its columns checked; if that record is not
        /// found nothing is written.
        /// </summary>
        public static void verifGDBExerc(int exercic)
        {
            string ipServ = "";
            if ( infoBD.ehOServidor( ref ipServ ) )
            {
                string pathGDBExerc = Application.StartupPath + "\\Dados\\" + getNomGDB(exercic);
                utils.setCfgExtra("HOST_SERV", -1, Dns.GetHostName());
                if (!File.Exists(pathGDBExerc))
                {
                    Atualiza arqFixa = new Atualiza();
                    arqFixa.Nome.Value = "VAZIO_2_5.GDB";
                    if ( arqFixa.setVlrObjChave() )
                    {
                        FileStream objRetVazio = new FileStream( pathGDBExerc, FileMode.Create, FileAccess.ReadWrite );
                        objRetVazio.Write( arqFixa.ArqBinar.CodBinario, 0, arqFixa.ArqBinar.CodBinario.Length );
                        objRetVazio.Close();
                        objRetVazio.Dispose();
                        // A temporary Conta opens the new file so infoBD can create and verify
                        // LANCAMENTO from its field list.
                        Conta conta = new Conta(exercic);
                        infoBD.criTblAutom(new SYRELINClassBD[] { conta } );
                        infoBD.verCposAutom(new SYRELINClassBD[] { conta } );
                        conta.Dispose();
                        conta = null;
                    }
                    arqFixa = null;
                }
                // DEB_APOSFECHA is created or checked on every call, even when the file already
                // existed. The Conta instance only carries a replacement field list; CPF_DEBIT is
                // the sole key, so the table holds at most one row per CPF, which AttDebAposFech
                // relies on when it inserts or updates.
                Conta DebMudFolha = new Conta(exercic);
                StrSYRELINField chave = new StrSYRELINField("DEB_APOSFECHA", "(14)");
                chave.NomField = "CPF_DEBIT";
                chave.isChavPrim = true;
                DoubSYRELINField valor = new DoubSYRELINField("DEB_APOSFECHA");
                valor.NomField = "VALOR_DEBIT";
                DoubSYRELINField valorPxMes = new DoubSYRELINField("DEB_APOSFECHA");
                valorPxMes.NomField = "VALOR_PXMES";
                DebMudFolha.Campos = new SYRELINField[] { chave, valor, valorPxMes };
                infoBD.criTblAutom(new SYRELINClassBD[] { DebMudFolha });
                infoBD.verCposAutom(new SYRELINClassBD[] { DebMudFolha });
                DebMudFolha = null;
            }
        }

        /// <summary>
        /// Turns payroll summary totals into type "1" ledger entries: each group of folha type,
        /// month, date, CPF and summary code becomes one entry keyed by CODIG_RESUM in the file of
        /// the folha date's year. wherComplFolha is joined with "and" as raw SQL and may use the
        /// aliases F, S, RF, IT, SV and TP. With utilTransac the SQL is queued in dadosLote and run
        /// per year; otherwise each entry is written at once.
        /// </summary>
        public static void addLctFolha(string wherComplFolha, bool fazValid, bool utilTransac, string msgAguarde)
        {
            // An empty msgAguarde means no progress window: no inicParada, cancParada or
            // finalParada calls.
            if (!msgAguarde.Equals(""))
                utils.inicParada(msgAguarde);
            // Only items whose event type has EVVIN_TIPEV '41' are summed; ordering by DATA_FOLHA
            // keeps rows of the same year together, which the per-year batch flush below needs.
            string executar = "select F.TIPO_FOLHA, F.MES_FOLHA, F.DATA_FOLHA, S.CPF_SERVI, RF.CODIG_RESUM, sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where TP.EVVIN_TIPEV = '41'";
            if (!wherComplFolha.Equals(""))
               executar += " and " + wherComplFolha;
            executar += " group by F.TIPO_FOLHA, F.MES_FOLHA, F.DATA_FOLHA, S.CPF_SERVI, RF.CODIG_RESUM order by F.DATA_FOLHA";
            DataSet dtsAux = infoBD.ObjConexao.getDataSet(executar, ref infoBD.Conn);
            Conta objConta = null;
            infoBD.Conn.Close();
            DateTime agora = DateTime.Now;
            bool existeLct = false;
            DataTable dadosLote = new DataTable();
            bool formLote = false;
            int exercAux = 0;
            foreach (DataRow dr in dtsAux.Tables[0].Rows)
            {
                if (!msgAguarde.Equals(""))
                    utils.cancParada(dtsAux.Tables[0].Rows.Count, false);
                existeLct = false;
                // In batch mode, when the current row's year differs from the previous row's, the
                // queued SQL is flushed through the previous objConta's ExecBco, that is into the
                // previous year's file, before objConta is replaced. The null check skips the
                // first row.
                if ((objConta != null) && utilTransac)
                    if ( exercAux != ( Funcoes.StrToDate( dr["DATA_FOLHA"].ToString() )).Year )
                        infoBD.procExecTrans( ref dadosLote, objConta.ExecBco, "", true );
                exercAux = Funcoes.StrToDate(dr["DATA_FOLHA"].ToString()).Year;
                // With fazValid, the three key fields are filled and setVlrObjChave reports
                // whether the entry already exists, loading its stored value and competence.
                // Without it existeLct stays false and every row takes the insert path.
                if (fazValid)
                {
                    objConta = new Conta(exercAux);
                    objConta.chave.Value = dr["CODIG_RESUM"].ToString();
                    objConta.tipoLcto.Value = "1";
                    objConta.cpf.Value = dr["CPF_SERVI"].ToString();
                    existeLct = objConta.setVlrObjChave();
                    objConta.ExecBco.Conn.Close();
                }
                if (existeLct)
                {
                    // An existing entry is rewritten only when its value or competence differs.
                    // MES_FOLHA is MMyyyy: "032015" becomes "03/2015", then "01/03/2015", then
                    // "201503", which is compared as text with COMPE_LANCA.
                    if ((Funcoes.StrToCurr(objConta.valor.Value.ToString()) != Funcoes.StrToCurr(dr["TOTAL"].ToString())) ||
                        (!Funcoes.StrToDate("01/" + dr["MES_FOLHA"].ToString().Insert(2, "/")).ToString("yyyyMM").Equals(objConta.compet.Value.ToString())))
                    {
                        objConta.valor.Value = dr["TOTAL"].ToString();
                        objConta.compet.Value = Funcoes.StrToDate("01/" + dr["MES_FOLHA"].ToString().Insert(2, "/")).ToString("yyyyMM");
                        if (utilTransac)
                            infoBD.procExecTrans(ref dadosLote, objConta.ExecBco, objConta.montSQLAlterObj(objConta), false);
                        else
                            objConta.alterar();
                    }
                }
                else
                {
                    // A fresh instance is built for the insert so no loaded values carry over.
                    // DATA_LANCA is always day 21 of the folha month (a folha dated 10/03/2015
                    // gives "21/03/2015"), DTADD_LANCA is today, and the history text follows
                    // TIPO_FOLHA 1 to 5; any other type leaves the history unset.
                    objConta = new Conta(exercAux);
                    objConta.chave.Value = dr["CODIG_RESUM"].ToString();
                    objConta.tipoLcto.Value = "1";
                    objConta.cpf.Value = dr["CPF_SERVI"].ToString();
                    objConta.data.Value = "21/" + Funcoes.StrToDate(dr["DATA_FOLHA"].ToString()).ToString("MM/yyyy");
                    objConta.dtAddLanca.Value = agora.ToString("dd/MM/yyyy");
                    objConta.compet.Value = Funcoes.StrToDate("01/" + dr["MES_FOLHA"].ToString().Insert(2, "/")).ToString("yyyyMM");
                    objConta.valor.Value = dr["TOTAL"].ToString();
                    if (dr["TIPO_FOLHA"].ToString().Equals("1"))
                        objConta.historico.Value = "Lancamento da Folha Normal";
                    else if (dr["TIPO_FOLHA"].ToString().Equals("2"))
                        objConta.historico.Value = "Lancamento da Folha Antecipacao de decimo";
                    else if (dr["TIPO_FOLHA"].ToString().Equals("3"))
                        objConta.historico.Value = "Lancamento da Folha de Decimo";
                    else if (dr["TIPO_FOLHA"].ToString().Equals("4"))
                        objConta.historico.Value = "Lancamento da Folha de Ferias";
                    else if (dr["TIPO_FOLHA"].ToString().Equals("5"))
                        objConta.historico.Value = "Lancamento da Folha Rescisoria";
                    // In batch mode the insert SQL is added to dadosLote for the current year's
                    // flush instead of being run now.
                    if (utilTransac)
                        infoBD.procExecTrans(ref dadosLote, objConta.ExecBco, objConta.montSQLInsercObj(objConta, ref formLote), false);
                    else
                        objConta.inserir();
                }
                // The Conta connection is closed after every row, so the next lookup or write
                // reopens it.
                if (objConta.ExecBco.Conn.State == ConnectionState.Open)
                    objConta.ExecBco.Conn.Close();
            }
            // The batch of the last year seen is only run here, since the in-loop flush fires only
            // on a change of year.
            if ((objConta != null) && utilTransac)
                infoBD.procExecTrans( ref dadosLote, objConta.ExecBco, "", true );
            objConta = null;
            dtsAux.Dispose();
            dadosLote.Dispose();
            if ( !msgAguarde.Equals( "" ) )
                utils.finalParada();
        }

        /// <summary>
        /// Brings type "1" entries of one competence in line with the payroll: addLctFolha first
        /// inserts or updates them with validation, then every type "1" entry of that competence
        /// whose key no longer matches a summary code carrying an event with EVVIN_TIPEV '41' is
        /// deleted. compet may be "MMyyyy" or "MM/yyyy"; "03/2015" filters MES_FOLHA '032015' and
        /// COMPE_LANCA '201503'.
        /// </summary>
        public static void ajustGeralLctFolCpt(string compet, string msgAguard)
        {
            addLctFolha("F.MES_FOLHA = '" + Funcao.soNumero(compet) + "'", true, false, msgAguard);
            if (!msgAguard.Equals(""))
                utils.inicParada(msgAguard);
            string executar = "select RF.CODIG_RESUM from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where F.MES_FOLHA = '" + Funcao.soNumero(compet) + "' and TP.EVVIN_TIPEV = '41'";
            DataSet dtsOriginal = infoBD.ObjConexao.getDataSet(executar, ref infoBD.Conn);
            if (compet.IndexOf("/") < 0)
                compet = compet.Insert(2, "/");
            // The competence's year picks the ledger file, and the existing type "1" keys for that
            // competence are read from it.
            Conta objConta = new Conta(DateTime.Parse("01/" + compet).Year);
            executar = "select CHAVE_LANCA from LANCAMENTO where TIPO_LANCA = '1' and COMPE_LANCA = '" + Funcoes.StrToDate("01/" + compet).ToString("yyyyMM") + "'";
            DataSet dtsAux = objConta.objCnxConta.getDataSet(executar, ref objConta.ExecBco.Conn);
            foreach (DataRow dr in dtsAux.Tables[0].Rows)
            {
                if (!msgAguard.Equals(""))
                    utils.cancParada(dtsAux.Tables[0].Rows.Count, false);
                // A key with no matching CODIG_RESUM among the payroll rows is removed; the delete
                // filters only by type and key, so it covers every CPF and competence holding that
                // key in this file.
                DataRow lin = utils.getLinhaTBL(dtsOriginal.Tables[0], "CODIG_RESUM", dr["CHAVE_LANCA"].ToString());
                if (lin == null)
                {
                    executar = "delete from LANCAMENTO where TIPO_LANCA = '1' and CHAVE_LANCA = '" + dr["CHAVE_LANCA"].ToString() + "'";
                    objConta.ExecBco.alterBD(executar);
                }
            }
            dtsAux.Dispose();
            objConta = null;
            dtsOriginal.Dispose();
            if (!msgAguard.Equals(""))
                utils.finalParada();
        }

        /// <summary>
        /// Deletes type "1" entries with the given summary key from the file of compet's year,
        /// using a bound parameter. Nothing runs when the connection for that year failed and
        /// ExecBco is null. compet accepts "MMyyyy" or "MM/yyyy", e.g. "032015" becomes "03/2015".
        /// </summary>
        public static void remRFFolha( string compet, string chavResum )
        {
            if ( compet.IndexOf( "/" ) < 0 )
                compet = compet.Insert( 2, "/" );
            Conta objConta = new Conta( Funcoes.StrToDate("01/" + compet).Year );
            if (objConta.ExecBco != null)
            {
                using (IDbCommand cmd = montCmdPar(objConta.connConta, "delete from LANCAMENTO where TIPO_LANCA = '1' and CHAVE_LANCA = @CHAVE", "@CHAVE", chavResum))
                    cmd.ExecuteNonQuery();
                objConta.connConta.Close();
            }
            objConta = null;
        }

        /// <summary>
        /// Records one non-payroll entry; a zero value is ignored. compet must be "MM/yyyy" because
        /// "01/" is prefixed to it for both the year and the yyyyMM competence.
        /// </summary>
        public static void addLctoDivers(string tipLcto, string compet, DateTime dtLcto, string cpf, string historico, double valor, bool fazValid, string chaveLcto)
        {
            if (valor == 0)
                return;
            // CPFs are stored as 11 digits: punctuation is stripped and zeros are padded on the
            // left, so "1234567890" becomes "01234567890".
            cpf = Funcao.soNumero(cpf).PadLeft(11, '0');
            // Type "2" values are stored negative, so summing VALOR_LANCA gives a balance
            // directly; 45,90 becomes -45,90.
            if (tipLcto.Equals("2")) //DEBITO
                valor = valor * -1;
            bool existeLct = false;
            Conta objConta = null;
            DateTime agora = DateTime.Now;
            int exercAux = Funcoes.StrToDate("01/" + compet).Year;
            // With fazValid the key (chaveLcto, type, CPF) is looked up; the comparison below uses
            // the already negated value, matching how it was stored.
            if (fazValid)
            {
                objConta = new Conta(exercAux);
                objConta.chave.Value = chaveLcto;
                objConta.tipoLcto.Value = tipLcto;
                objConta.cpf.Value = cpf;
                existeLct = objConta.setVlrObjChave();
                objConta.ExecBco.Conn.Close();
            }
            if (existeLct)
            {
                // Only value and competence are refreshed for an existing entry; date and history
                // keep their stored values.
                if ((Funcoes.StrToCurr(objConta.valor.Value.ToString()) != valor) || (!Funcoes.StrToDate("01/" + compet).ToString("yyyyMM").Equals(objConta.compet.Value.ToString())))
                {
                    objConta.valor.Value = valor.ToString();
                    objConta.compet.Value = Funcoes.StrToDate("01/" + compet).ToString("yyyyMM");
                    objConta.alterar();
                }
            }
            else
            {
                // New entries take the caller's date, today's date as the added date, and the
                // given history text.
                objConta = new Conta(exercAux);
                objConta.chave.Value = chaveLcto;
                objConta.tipoLcto.Value = tipLcto;
                objConta.cpf.Value = cpf;
                objConta.data.Value = dtLcto.ToString("dd/MM/yyyy");
                objConta.dtAddLanca.Value = agora.ToString("dd/MM/yyyy");
                objConta.compet.Value = Funcoes.StrToDate("01/" + compet).ToString("yyyyMM");
                objConta.valor.Value = valor;
                objConta.historico.Value = historico;
                objConta.inserir();
            }
            if (objConta.ExecBco.Conn.State == ConnectionState.Open)
                objConta.ExecBco.Conn.Close();
            objConta = null;
        }

        /// <summary>
        /// Builds one row: CPF, then DEB and CRED columns for each year from exercInic to the year
        /// of cptFinal, then SALDO. cptFinal is yyyyMM, so 201512 gives a last year of 2015, and
        /// the start is January of exercInic. In single-file mode the start is fixed at 200701 and
        /// only the last year gets columns, since every year lives in the same file.
        /// </summary>
        public DataTable getSaldoTodExercCPF(string cpf, int exercInic, bool buscAposFecha, bool buscDebPxMes, int cptFinal)
        {
            int exercFim = Funcoes.StrToInt(cptFinal.ToString().Substring(0, 4));
            int cptInic = Funcoes.StrToInt(exercInic.ToString() + "01");
            double saldoInic = 0;
            if (!gerPorExerc())
            {
                cptInic = 200701;
                exercInic = exercFim;
            }
            // A stored adjustment for the CPF moves the start: when COMPE_ACERT is positive and
            // the month after it falls in or before the last year, the range begins that month and
            // SALDO_ACERT becomes the opening balance. Example: COMPE_ACERT 201411 gives
            // "01/11/2014", one month later 201412, so exercInic becomes 2014 whatever year the
            // caller asked for.
            CartaoWeb objCartaoWeb = new CartaoWeb();
            objCartaoWeb.fieldByName("CPF_CARTA", true).Value = Funcao.soNumero(cpf);
            if (objCartaoWeb.setVlrObjChave())
                if (Funcoes.StrToInt(objCartaoWeb.fieldByName("COMPE_ACERT", true).Value.ToString()) > 0)
                {
                    string dataUltAcerto = objCartaoWeb.fieldByName("COMPE_ACERT", true).Value.ToString();
                    dataUltAcerto = "01/" + dataUltAcerto.Substring(4, 2) + "/" + dataUltAcerto.Substring(0, 4);
                    DateTime agora = Funcoes.StrToDate(dataUltAcerto);
                    agora = agora.AddMonths(1);
                    if (agora.Year <= exercFim)
                    {
                        agora = DateTime.Parse(dataUltAcerto);
                        agora = agora.AddMonths(1);
                        cptInic = Funcoes.StrToInt(agora.ToString("yyyyMM"));
                        saldoInic = Funcoes.StrToCurr(objCartaoWeb.fieldByName("SALDO_ACERT", true).Value.ToString());
                        exercInic = Funcoes.StrToInt(cptInic.ToString().Substring(0, 4));
                    }
                }
            objCartaoWeb = null;
            connConta.Close();
            DataTable dttRetorno = new DataTable();
            dttRetorno.Columns.Add("CPF");
            for (int ct = exercInic; ct <= exercFim; ct++)
            {
                dttRetorno.Columns.Add("DEB" + ct.ToString());
                dttRetorno.Columns.Add("CRED" + ct.ToString());
            }
            dttRetorno.Columns.Add("SALDO");
            DataRow lin = dttRetorno.NewRow();
            lin["CPF"] = cpf;
            double saldo = 0;
            // Each year's file is opened without messages; if it cannot be opened, that year's DEB
            // and CRED stay unset and add nothing. The same cptInic to cptFinal competence range
            // is applied in every file.
            for (int ct = exercInic; ct <= exercFim; ct++)
            {
                if (conecta(ct, false))
                {
                    DataSet dtsAux = getDataSetPar("select TIPO_LANCA, sum(L.VALOR_LANCA) as VALOR from LANCAMENTO L where CPF_LANCA = @CPF and COMPE_LANCA between " + cptInic.ToString() + " and " + cptFinal.ToString() + " group by TIPO_LANCA", "@CPF", cpf);
                    connConta.Close();
                    lin["DEB" + ct.ToString()] = "0";
                    lin["CRED" + ct.ToString()] = "0";
                    // Type "2" sums go to DEB and are already negative; every other type goes to
                    // CRED. saldo adds each signed sum and is rounded to two decimals after every
                    // step.
                    if (dtsAux.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow inLin in dtsAux.Tables[0].Rows)
                        {
                            if (inLin["TIPO_LANCA"].ToString().Equals("2"))
                                lin["DEB" + ct.ToString()] = (Funcoes.StrToCurr(lin["DEB" + ct.ToString()].ToString()) + Funcoes.StrToCurr(inLin["VALOR"].ToString())).ToString();
                            else
                                lin["CRED" + ct.ToString()] = (Funcoes.StrToCurr(lin["CRED" + ct.ToString()].ToString()) + Funcoes.StrToCurr(inLin["VALOR"].ToString())).ToString();
                            saldo = saldo + Funcoes.StrToCurr(inLin["VALOR"].ToString());
                            saldo = Math.Round(saldo, 2);
                        }
                    }
                    dtsAux.Dispose();
                    // Only the last year's file is read for DEB_APOSFECHA: VALOR_DEBIT totals when
                    // buscAposFecha is set and VALOR_PXMES totals when buscDebPxMes is set, each
                    // subtracted from that year's DEB and from saldo. Both flags together subtract
                    // both amounts.
                    if (ct == exercFim)
                    {
                        if (buscAposFecha)
                        {
                            dtsAux = getDataSetPar("select sum(VALOR_DEBIT) as VALOR from DEB_APOSFECHA where CPF_DEBIT = @CPF", "@CPF", cpf);
                            connConta.Close();
                            foreach (DataRow inLin in dtsAux.Tables[0].Rows)
                            {
                                lin["DEB" + ct.ToString()] = (Funcoes.StrToCurr(lin["DEB" + ct.ToString()].ToString()) - Funcoes.StrToCurr(inLin["VALOR"].ToString())).ToString();
                                saldo = saldo - Funcoes.StrToCurr(inLin["VALOR"].ToString());
                                saldo = Math.Round(saldo, 2);
                            }
                            dtsAux.Dispose();
                        }
                        if (buscDebPxMes)
                        {
                            dtsAux = getDataSetPar("select sum(VALOR_PXMES) as VALOR from DEB_APOSFECHA where CPF_DEBIT = @CPF", "@CPF", cpf);
                            connConta.Close();
                            foreach (DataRow inLin in dtsAux.Tables[0].Rows)
                            {
                                lin["DEB" + ct.ToString()] = (Funcoes.StrToCurr(lin["DEB" + ct.ToString()].ToString()) - Funcoes.StrToCurr(inLin["VALOR"].ToString())).ToString();
                                saldo = saldo - Funcoes.StrToCurr(inLin["VALOR"].ToString());
                                saldo = Math.Round(saldo, 2);
                            }
                            dtsAux.Dispose();
                        }
                    }
                }

            }
            // The opening adjustment balance is added last. Example: opening 50, credits 200 and
            // debits -120 give SALDO 130.
            saldo = saldo + saldoInic;
            lin["SALDO"] = saldo.ToString();
            dttRetorno.Rows.Add(lin);
            return dttRetorno;
        }

        /// <summary>
        /// Rebuilds one year's entries in three passes: payroll entries via addLctFolha, then
        /// purchase debits from RESWC as type "2", then returned credits from ACERTO as type "3".
        /// The month filters use like '%year', matching text that ends in the year. wherAuxFol and
        /// wherAuxCPF are raw SQL; wherAuxCPF is added to all three queries, so it must use only
        /// names valid in each, such as alias S for SERVIDOR.
        /// </summary>
        public static void ajustLctExerc(string wherAuxFol, string wherAuxCPF, int exercic)
        {            
            string executar = "F.MES_FOLHA like '%" + exercic.ToString() + "'";
            if (!wherAuxFol.Equals(""))
                executar += " and " + wherAuxFol;
            if (!wherAuxCPF.Equals(""))
                executar += " and " + wherAuxCPF;
            addLctFolha(executar, true, false, "Aguarde, lancando nas contas...");
            utils.inicParada("Aguarde, os debitos nas contas...");
            executar = "select RS.CPF_RESUM, RS.MES_RESUM, VALOR_RESUM from RESWC RS join SERVIDOR S on RS.CPF_RESUM = S.CPF_SERVI where RS.MES_RESUM like '%" + exercic.ToString() + "'";
            if (!wherAuxCPF.Equals(""))
                executar += " and " + wherAuxCPF;
            executar += " group by RS.CPF_RESUM, RS.MES_RESUM, RS.VALOR_RESUM";
            DataSet dtsAux = infoBD.ObjConexao.getDataSet(executar, ref infoBD.Conn);
            infoBD.Conn.Close();
            // CF_DATAMES rows for the year give each month's period bounds, used below to date the
            // debits and label their history.
            executar = "select MES_SEQUE, DATA1_SEQUE, DATA2_SEQUE from CF_DATAMES where MES_SEQUE like '%" + exercic.ToString() + "'";
            DataSet dtsSeq = infoBD.ObjConexao.getDataSet(executar, ref infoBD.Conn);
            infoBD.Conn.Close();
            foreach (DataRow dr in dtsAux.Tables[0].Rows)
            {
                utils.cancParada(dtsAux.Tables[0].Rows.Count, false);
                // MES_RESUM is "MM/yyyy", so the default debit date is day 21 of that month. When
                // CF_DATAMES has the month, the date becomes the day after DATA2_SEQUE and the
                // history shows the period; a period ending 20/03/2015 gives a debit dated
                // 21/03/2015.
                DateTime dataDeb = Funcoes.StrToDate("21/" + dr["MES_RESUM"].ToString());
                string msgHist = "Compras WEBCard";
                DataRow linAux = utils.getLinhaTBL(dtsSeq.Tables[0], "MES_SEQUE", dr["MES_RESUM"].ToString());
                if (linAux != null)
                {
                    dataDeb = Funcoes.StrToDate(linAux["DATA2_SEQUE"].ToString()).AddDays(1);
                    msgHist += " (" + Funcoes.StrToDate(linAux["DATA1_SEQUE"].ToString()).ToString("dd/MM/yyyy") + "-" + Funcoes.StrToDate(linAux["DATA2_SEQUE"].ToString()).ToString("dd/MM/yyyy") + ")";
                }
                // The month text is the entry key, so each CPF gets one debit per month, updated
                // in place on reruns; addLctoDivers negates the value.
                Conta.addLctoDivers("2", dr["MES_RESUM"].ToString(), dataDeb, dr["CPF_RESUM"].ToString(), msgHist, Funcoes.StrToCurr(dr["VALOR_RESUM"].ToString()), true, dr["MES_RESUM"].ToString());
            }
            dtsAux.Dispose();
            dtsSeq.Dispose();
            utils.finalParada();
            utils.inicParada("Aguarde, os creditos devolvidos...");
            executar = "select AC.CPF_FUNCI, AC.COMPE_ACERT, AC.DATA_ACERT, AC.OBSER_ACERT, sum(AC.VALOR_ACERT) as TOTAL from ACERTO AC join SERVIDOR S on AC.CPF_FUNCI = S.CPF_SERVI where AC.COMPE_ACERT like '%" + exercic.ToString() + "'";
            if (!wherAuxCPF.Equals(""))
                executar += " and " + wherAuxCPF;
            executar += " group by AC.CPF_FUNCI, AC.COMPE_ACERT, AC.DATA_ACERT, AC.OBSER_ACERT";
            dtsAux = infoBD.ObjConexao.getDataSet(executar, ref infoBD.Conn);
            infoBD.Conn.Close();
            // cpfsJaVis is a "|"-delimited list of handled CPFs, so each CPF is handled once, on
            // its first row. totLct sums all rows sharing that row's CPF and competence, e.g. rows
            // of 30 and 20 give one credit of 50.
            string cpfsJaVis = "|";
            foreach (DataRow dr in dtsAux.Tables[0].Rows)
            {
                utils.cancParada(dtsAux.Tables[0].Rows.Count, false);
                if (cpfsJaVis.IndexOf("|" + dr["CPF_FUNCI"].ToString() + "|") < 0)
                {
                    DateTime dataCredit = Funcoes.StrToDate(dr["DATA_ACERT"].ToString());
                    string msgHist = dr["OBSER_ACERT"].ToString();
                    double totLct = 0;
                    DataRow[] lins = dtsAux.Tables[0].Select("COMPE_ACERT = '" + dr["COMPE_ACERT"].ToString() + "' and CPF_FUNCI = '" + dr["CPF_FUNCI"].ToString() + "'");
                    foreach (DataRow inLin in lins)
                        totLct += Funcoes.StrToCurr(inLin["TOTAL"].ToString());
                    // The key is the CPF plus the competence as MMyy, so "01234567890" with
                    // "03/2015" gives "012345678900315"; type "3" keeps its positive sign.
                    Conta.addLctoDivers("3", dr["COMPE_ACERT"].ToString(), dataCredit, dr["CPF_FUNCI"].ToString(), msgHist, totLct, true, dr["CPF_FUNCI"].ToString() + Funcoes.StrToDate("01/" + dr["COMPE_ACERT"].ToString()).ToString("MMyy"));
                    cpfsJaVis = cpfsJaVis + dr["CPF_FUNCI"].ToString() + "|";
                }
            }
            dtsAux.Dispose();
            dtsSeq.Dispose();
            utils.finalParada();
        }

        /// <summary>
        /// Returns the SALDO of getSaldoTodExercCPF for years exercAtual - qtdExercRetr through the
        /// year of cptFinal. A value of 999 is replaced by the number of years since 2007, and
        /// single-file mode forces zero years back. Example: cptFinal 201512 with qtdExercRetr 2
        /// reads 2013 through 2015.
        /// </summary>
        public double getSaldoCPF(string cpf, int qtdExercRetr, bool buscAposFecha, bool buscDebPxMes, int cptFinal)
        {
            if (qtdExercRetr == 999)
                qtdExercRetr = DateTime.Now.Year - 2007;
            if (!gerPorExerc())
                qtdExercRetr = 0;
            double retorno = 0;
            int exercAtual = Funcoes.StrToInt(cptFinal.ToString().Substring(0, 4));
            int exercRetrais = exercAtual - qtdExercRetr;
            DataTable dttAux = getSaldoTodExercCPF(Funcao.soNumero(cpf), exercRetrais, buscAposFecha, buscDebPxMes, cptFinal);
            if (dttAux.Rows.Count > 0)
            {
                retorno = Funcoes.StrToCurr(dttAux.Rows[0]["SALDO"].ToString());
                for (int ct = exercAtual; ct >= exercRetrais; ct--)
                {
                    double debAux = 0;
                    double cred = 0;
                    double deb = 0;
                    if (Funcoes.columExist(dttAux, "DEB" + ct.ToString()))
                        cred = Funcoes.StrToCurr(dttAux.Rows[0]["DEB" + ct.ToString()].ToString());
                    if (Funcoes.columExist(dttAux, "CRED" + ct.ToString()))
                        deb = Funcoes.StrToCurr(dttAux.Rows[0]["CRED" + ct.ToString()].ToString());
                    debAux = cred + deb;
                    debAux = Math.Round(debAux, 2);
                    if (debAux != 0)
                        break;
                }
            }
            dttAux.Dispose();
            return retorno;
        }

        /// <summary>
        /// Prints a yearly summary from qtdExercRetr years back up to the current year, with
        /// December of this year as the end competence. Years that have no DEB column, such as
        /// those before an adjustment start, are skipped.
        /// </summary>
        public void impLctoResCPF( string cpf, int qtdExercRetr, bool buscAposFecha, bool buscDebPxMes )
        {
            if ( !gerPorExerc() )
                qtdExercRetr = 0;
            int exercAtual = DateTime.Now.Year;
            int exercRetrais = exercAtual - qtdExercRetr;
            int cptFinal = Funcoes.StrToInt( exercAtual.ToString() + "12" );
            DataTable dttAux = getSaldoTodExercCPF( cpf, exercRetrais, buscAposFecha, buscDebPxMes, cptFinal );
            DataTable dttRetorno = new DataTable();
            dttRetorno.Columns.Add( "EXERCICIO" );
            dttRetorno.Columns.Add( "VALOR" );
            dttRetorno.Columns.Add( "HISTORICO" );
            dttRetorno.Columns.Add( "SALDO" );
            DataRow lin = null;
            double saldo = 0;
            // A year with any debit or credit yields a debit row then a credit row, each showing
            // the running balance; otherwise one row notes no entries. The running balance starts
            // at zero, so the opening adjustment balance folded into SALDO is not shown here.
            for ( int ct = exercRetrais; ct <= exercAtual; ct++ )
            {
                if ( Funcoes.columExist( dttAux, "DEB" + ct.ToString() ) )
                {
                    double deb = Funcoes.StrToCurr(dttAux.Rows[0]["DEB" + ct.ToString()].ToString());
                    double cred = Funcoes.StrToCurr(dttAux.Rows[0]["CRED" + ct.ToString()].ToString());
                    if ( deb != 0 || ( cred != 0 ) )
                    {
                        lin = dttRetorno.NewRow();
                        lin["EXERCICIO"] = ct.ToString();
                        lin["VALOR"] = deb.ToString();
                        lin["HISTORICO"] = "Lancamento(s) a debito";
                        lin["SALDO"] = Math.Round( saldo + deb, 2 ).ToString();
                        saldo = saldo + deb;                        
                        dttRetorno.Rows.Add( lin );
                        lin = dttRetorno.NewRow();
                        lin["EXERCICIO"] = ct.ToString();
                        lin["VALOR"] = cred.ToString();
                        lin["HISTORICO"] = "Lancamento(s) a credito";
                        saldo = saldo + cred;
                        saldo = Math.Round( saldo, 2 );
                        lin["SALDO"] = saldo.ToString();
                        dttRetorno.Rows.Add( lin );
                    }
                    else
                    {
                        lin = dttRetorno.NewRow();
                        lin["EXERCICIO"] = ct.ToString();
                        lin["HISTORICO"] = "Sem Lancamento no exercicio...";
                        lin["SALDO"] = saldo.ToString();
                        dttRetorno.Rows.Add( lin );
                    }
                }
            }
            // A fixed label is used when getServidor finds no record for the CPF.
            object objCPF = cpf;
            Servidor objServidor = new Servidor();
            objServidor = objServidor.getServidor( objCPF );
            string servNome = "NOME FORA DA FOLHA";
            if ( !Funcao.chavNula( objServidor ) )
                servNome = objServidor.Nome.Value.ToString();
            objServidor = null;
            // Four report columns with their widths and alignment codes; only value and balance
            // are formatted as currency.
            ColReport[] cols = new ColReport[4];
            cols[0] = new ColReport();
            cols[0].FieldName = "EXERCICIO";
            cols[0].Display = "Exercicio";
            cols[0].Tamanho = 10;
            cols[0].AlinAbrev = 'L';
            cols[1] = new ColReport();
            cols[1].FieldName = "VALOR";
            cols[1].Display = "Valor";
            cols[1].Tamanho = 11;
            cols[1].AlinAbrev = 'R';
            cols[1].Currency = true;
            cols[2] = new ColReport();
            cols[2].FieldName = "HISTORICO";
            cols[2].Display = "Detalhamento";
            cols[2].Tamanho = 46;
            cols[2].AlinAbrev = 'L';
            cols[2].EspAntes = " ";
            cols[3] = new ColReport();
            cols[3].FieldName = "SALDO";
            cols[3].Display = "Saldo";
            cols[3].Tamanho = 12;
            cols[3].AlinAbrev = 'R';
            cols[3].Currency = true;
            RPMReport relat = new RPMReport("", false);
            relat.LinTitulo = new string[] { "Resumo de Lancamentos WEBCard", "Servidor: " + Funcao.FmtCNPJ_CPF( cpf ) + " - " + servNome };
            relat.ContReg = false;
            relat.relBasico(dttRetorno, cols, null, null, "");
            relat = null;
            cols = null;
            dttRetorno.Dispose();
            dttAux.Dispose();
        }

        /// <summary>
        /// Prints every entry of the CPF from each year file in range, with no competence bounds
        /// and no adjustment opening balance. Entries come ordered by competence, date and
        /// descending type, and zero-value entries are skipped.
        /// </summary>
        public void impLctoDetCPF(string cpf, int qtdExercRetr, bool buscAposFecha)
        {
            if (!gerPorExerc())
                qtdExercRetr = 0;
            DataTable dttRetorno = new DataTable();            
            int exercAtual = DateTime.Now.Year;
            int exercRetrais = exercAtual - qtdExercRetr;
            Servidor objServidor = new Servidor();
            object objCPF = cpf;
            objServidor = objServidor.getServidor(objCPF);
            string servNome = "NOME FORA DA FOLHA";
            if (!Funcao.chavNula(objServidor))
                servNome = objServidor.Nome.Value.ToString();
            dttRetorno.Columns.Add("DATA");
            dttRetorno.Columns.Add("HISTORICO");
            dttRetorno.Columns.Add("VALOR");
            dttRetorno.Columns.Add("SALDO");
            DataSet dtsAux;
            DataRow lin;
            double saldo = 0;
            bool jaBuscAnt = false;
            int exercUltCom = 0;
            for (int ct = exercRetrais; ct <= exercAtual; ct++)
            {
                if (conecta(ct, false))
                {
                    dtsAux = getDataSetPar("select TIPO_LANCA, DATA_LANCA, VALOR_LANCA, HISTO_LANCA, COMPE_LANCA from LANCAMENTO L where CPF_LANCA = @CPF order by COMPE_LANCA, DATA_LANCA, TIPO_LANCA desc", "@CPF", cpf);
                    DateTime dtAnt = DateTime.MaxValue;
                    // Before the first year that has entries, a zero "SALDO ANTERIOR" row is
                    // added, dated one day before that year's earliest DATA_LANCA.
                    if (dtsAux.Tables[0].Rows.Count > 0 && !jaBuscAnt)
                    {
                        foreach (DataRow inLin in dtsAux.Tables[0].Rows)
                            if (Funcoes.StrToDate(inLin["DATA_LANCA"].ToString()) < dtAnt)
                                dtAnt = Funcoes.StrToDate(inLin["DATA_LANCA"].ToString());
                        dtAnt = dtAnt.AddDays(-1);
                        lin = dttRetorno.NewRow();
                        lin["DATA"] = dtAnt.ToString("dd/MM/yyyy");
                        lin["HISTORICO"] = "SALDO ANTERIOR";
                        lin["SALDO"] = "0,00";
                        dttRetorno.Rows.Add(lin);
                        jaBuscAnt = true;
                    }
                    foreach (DataRow inLin in dtsAux.Tables[0].Rows)
                        if (Funcoes.StrToCurr(inLin["VALOR_LANCA"].ToString()) != 0)
                        {
                            lin = dttRetorno.NewRow();
                            lin["DATA"] = Funcoes.StrToDate(inLin["DATA_LANCA"].ToString()).ToString("dd/MM/yyyy");
                            lin["VALOR"] = inLin["VALOR_LANCA"].ToString();
                            lin["HISTORICO"] = inLin["HISTO_LANCA"].ToString();
                            saldo = saldo + Funcoes.StrToCurr(inLin["VALOR_LANCA"].ToString());
                            saldo = Math.Round(saldo, 2);
                            lin["SALDO"] = saldo.ToString();
                            dttRetorno.Rows.Add(lin);
                            // exercUltCom ends up holding the largest COMPE_LANCA (yyyyMM) listed.
                            if (Funcoes.StrToInt(inLin["COMPE_LANCA"].ToString()) > exercUltCom)
                                exercUltCom = Funcoes.StrToInt(inLin["COMPE_LANCA"].ToString());
                        }
                    dtsAux.Dispose();
                    // After the last year, agora is the latest DATA2_SEQUE in CF_DATAMES of the
                    // main database, or DateTime.MinValue when there is none. If no listed
                    // competence is later than that month, exercUltCom is reset to 0.
                    if (ct == exercAtual)
                    {
                        double valorDebFolha = 0;
                        DateTime agora = DateTime.MinValue;
                        dtsAux = infoBD.ObjConexao.getDataSet("select max(DATA2_SEQUE) as MAIOR_DATA from CF_DATAMES", ref infoBD.Conn);
                        if (dtsAux.Tables[0].Rows.Count > 0)
                            if (!dtsAux.Tables[0].Rows[0][0].ToString().Equals(""))
                                agora = Funcoes.StrToDate(dtsAux.Tables[0].Rows[0][0].ToString());
                        dtsAux.Dispose();
                        if (exercUltCom <= Funcoes.StrToInt(agora.ToString("yyyyMM")))
                            exercUltCom = 0;
                        // With buscAposFecha every DEB_APOSFECHA VALOR_DEBIT row is shown as a
                        // negative entry dated today; otherwise, only when entries past the
                        // closing month exist, the first row's VALOR_PXMES is taken as a partial
                        // debit.
                        if (buscAposFecha)
                        {
                            dtsAux = getDataSetPar("select VALOR_DEBIT from DEB_APOSFECHA where CPF_DEBIT = @CPF", "@CPF", cpf);
                            foreach (DataRow inLin in dtsAux.Tables[0].Rows)
                            {
                                lin = dttRetorno.NewRow();
                                lin["DATA"] = DateTime.Now.ToString("dd/MM/yyyy");
                                lin["VALOR"] = "-" + inLin["VALOR_DEBIT"].ToString();
                                lin["HISTORICO"] = "Lancamento apos " + agora.ToString("dd/MM/yyyy");
                                saldo = saldo - Funcoes.StrToCurr(inLin["VALOR_DEBIT"].ToString());
                                saldo = Math.Round(saldo, 2);
                                lin["SALDO"] = saldo.ToString();
                                dttRetorno.Rows.Add(lin);
                            }
                            dtsAux.Dispose();
                        }
                        else if (exercUltCom > 0 )
                        {
                            dtsAux = getDataSetPar("select VALOR_PXMES from DEB_APOSFECHA where CPF_DEBIT = @CPF", "@CPF", cpf);
                            if (dtsAux.Tables[0].Rows.Count > 0)
                                valorDebFolha = Funcoes.StrToCurr(dtsAux.Tables[0].Rows[0]["VALOR_PXMES"].ToString());
                            dtsAux.Dispose();
                        }
                        // A positive partial debit is shown for the period after the closing date:
                        // closing 20/03/2015 gives "21/03/2015-20/04/2015".
                        if (valorDebFolha > 0)
                        {
                            lin = dttRetorno.NewRow();
                            lin["DATA"] = DateTime.Now.ToString("dd/MM/yyyy");
                            lin["VALOR"] = "-" + valorDebFolha.ToString();
                            lin["HISTORICO"] = "Lcto parcial para " + agora.AddDays(1).ToString("dd/MM/yyyy") + "-" + agora.AddMonths(1).ToString("dd/MM/yyyy");
                            saldo = saldo - valorDebFolha;
                            saldo = Math.Round(saldo, 2);
                            lin["SALDO"] = saldo.ToString();
                            dttRetorno.Rows.Add(lin);
                        }
                    }
                }
            }
            objServidor = null;
            ColReport[] cols = new ColReport[4];
            cols[0] = new ColReport();
            cols[0].FieldName = "DATA";
            cols[0].Display = "Data";
            cols[0].Tamanho = 12;
            cols[0].AlinAbrev = 'L';
            cols[1] = new ColReport();
            cols[1].FieldName = "HISTORICO";
            cols[1].Display = "Detalhamento";
            cols[1].Tamanho = 44;
            cols[1].AlinAbrev = 'L';
            cols[1].EspAntes = " ";
            cols[2] = new ColReport();
            cols[2].FieldName = "VALOR";
            cols[2].Display = "Valor";
            cols[2].Tamanho = 11;
            cols[2].AlinAbrev = 'R';
            cols[2].Currency = true;
            cols[3] = new ColReport();
            cols[3].FieldName = "SALDO";
            cols[3].Display = "Saldo";
            cols[3].Tamanho = 12;
            cols[3].AlinAbrev = 'R';
            cols[3].Currency = true;            
            RPMReport relat = new RPMReport("", false);
            relat.TipImpr = '1';
            relat.LinTitulo = new string[] { "Detalhamento de Lancamentos WEBCard", "Servidor: " + Funcao.FmtCNPJ_CPF(cpf) + " - " + servNome };
            relat.ContReg = false;
            relat.relBasico(dttRetorno, cols, null, null, "");
            relat = null;
            cols = null;
            dttRetorno.Dispose();
        }

        /// <summary>
        /// Records a folha's card debits; manual runs ask for confirmation first. The event linked
        /// to code 41 must exist, else only an error is shown. The folha's Compet is MMyyyy and
        /// becomes "MM/yyyy".
        /// </summary>
        public static void lancWCFolha(string codFolha, bool ehAutom)
        {
            if ( !ehAutom )
                if (MessageBox.Show("Deseja mesmo lançar todos as contas com debito nessa folha?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            int codRetWC = TipoEvento.getEvByEvVinc(41);
            if (codRetWC == 0)
                Funcao.msgErroSimpl("Código do evento WEBCard nao encontrado!!!");
            else
            {
                Folha objFolha = new Folha();
                objFolha.Chave.Value = codFolha;
                objFolha.setVlrObjChave();
                string compet = objFolha.Compet.Value.ToString().Insert(2, "/");
                // In account mode the previous month is re-synced first: folha competence 032015
                // gives "022015".
                if (frmRescisao.WCComConta())
                {
                    DateTime dtAux = Funcoes.StrToDate(compet);
                    dtAux = dtAux.AddMonths(-1);
                    ajustGeralLctFolCpt(dtAux.ToString("MMyyyy"), "Atualizando as Contas por precaução...");
                }
                // For folha type "1", the month's RESWC data is generated when none exists yet.
                if (objFolha.Tipo.Value.ToString().Equals("1"))
                    if (!ResWC.jaTem(compet))
                        ResWC.setResWC(compet, ehAutom);
                if (frmRescisao.WCComConta())
                {
                    if (!ehAutom)
                        utils.inicParada(objFolha.Titulo.Value.ToString());
                    // In account mode each summary of the folha gets the card event through
                    // frmRescisao.incWebCard.
                    string executar = "select RF.CODIG_RESUM, RF.CODIG_VINCU from RESUMO_FOLHA RF where RF.CODIG_FOLHA = '" + codFolha + "'";
                    DataSet dtsAux = infoBD.ObjConexao.getDataSet(executar, ref infoBD.Conn);
                    infoBD.Conn.Close();
                    foreach (DataRow dr in dtsAux.Tables[0].Rows)
                    {
                        if (!ehAutom)
                            utils.cancParada(dtsAux.Tables[0].Rows.Count, false);
                        frmRescisao.incWebCard(codRetWC, dr["CODIG_VINCU"].ToString(), objFolha.Compet.Value.ToString(), dr["CODIG_RESUM"].ToString(), objFolha.Tipo.Value.ToString());
                    }
                    dtsAux.Dispose();
                    if (!ehAutom)
                        utils.finalParada();
                }
                else
                {
                    // Otherwise the month's RESWC values are exported to a spreadsheet in the
                    // folha's temp folder and imported back as the event through frmLctEvtExcel,
                    // stopping early if Excel is open. The ledger is then synced for this folha
                    // with addLctFolha.
                    if (frmListModelPers.applAbert("EXCEL"))
                    {
                        MessageBox.Show("O Excel deverá ser fechado antes de prosseguir.", "RPM Soluções", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    string executar = "select RS.CPF_RESUM as CPF, S.NOMES_SERVI as NOME, RS.VALOR_RESUM as VALOR_EVENT from RESWC RS join SERVIDOR S on RS.CPF_RESUM = S.CPF_SERVI where MES_RESUM = '" + compet + "' order by S.NOMES_SERVI";
                    DataSet dtsAux = infoBD.ObjConexao.getDataSet(executar, ref infoBD.Conn);
                    string arqVai = frmFolha.getPathTemp(compet) + "\\WEBCard.xls";
                    ModelPers.getExcelTbl( dtsAux.Tables[0], arqVai, true, "", true, null );
                    infoBD.Conn.Close();
                    frmLancEvtEmMassa objLancEvtEmMassa = new frmLancEvtEmMassa(objFolha, false);
                    frmLctEvtExcel objgetArqEvtExcel = new frmLctEvtExcel(null, arqVai, objLancEvtEmMassa, Funcoes.StrToInt( objFolha.Chave.Value.ToString() ), codRetWC, 0, null );
                    objgetArqEvtExcel.ShowDialog();
                    objgetArqEvtExcel.Dispose();
                    objLancEvtEmMassa.Dispose();
                    dtsAux.Dispose();
                    addLctFolha("F.CODIG_FOLHA = '" + objFolha.Chave.Value.ToString() + "'", true, false, "Aguarde, ajustando a conta interna...");
                }
                objFolha = null;
            }
        }

        /// <summary>
        /// Inserts or updates the single DEB_APOSFECHA row of a CPF through ExecBco, so the
        /// instance must be connected. A CPF containing the fixed marker text is ignored.
        /// </summary>
        public void AttDebAposFech(DataRow linhCDadoDebLocal, string cpfDeb, double valorDeb, double valorPxMes)
        {
            if (cpfDeb.Contains("RPM_2785668"))
                return;
            string SQLComand = "";
            // A null row, or one whose first column is empty, means no stored row, so an insert is
            // built.
            bool semDado = linhCDadoDebLocal == null;
            if (!semDado)
                semDado = linhCDadoDebLocal[0].ToString().Equals("");
            // Decimal commas are turned into dots for the SQL literal, e.g. 12,5 becomes '12.5'.
            // An existing row is updated only when either amount differs; otherwise no SQL runs.
            if (semDado)
                SQLComand = "insert into DEB_APOSFECHA (CPF_DEBIT, VALOR_DEBIT, VALOR_PXMES) values ('" + Funcao.soNumero(cpfDeb) + "', '" + valorDeb.ToString().Replace(",", ".") + "', '" + valorPxMes.ToString().Replace( ",", "." ) + "')";
            else if (Funcoes.StrToCurr(linhCDadoDebLocal["VALOR_DEBIT"].ToString()) != valorDeb || Funcoes.StrToCurr(linhCDadoDebLocal["VALOR_PXMES"].ToString()) != valorPxMes)
                SQLComand = "update DEB_APOSFECHA set VALOR_DEBIT = '" + valorDeb.ToString().Replace(",", ".") + "', VALOR_PXMES = '" + valorPxMes.ToString().Replace(",", ".") + "' where CPF_DEBIT = '" + Funcao.soNumero(cpfDeb) + "'";
            if (!SQLComand.Equals(""))
                ExecBco.alterBD(SQLComand);
        }

        /// <summary>
        /// Returns true only when the listing from getArqFTPAlgorix for the named folder has a
        /// first-column entry equal, ignoring case, to the client CSV name; a null listing gives
        /// false, with msgRet as filled by that call.
        /// </summary>
        public static bool temConexFTPs(ref string msgRet)
        {
            utils.inicParada("Aguarde, conectando ao FTPs Algorix...");
            bool ehLeitura = false;
            DataTable dtTFTPs = Funcoes.getArqFTPAlgorix("WEBCARD_CLIENTES", ref msgRet);
            utils.finalParada();
            if (dtTFTPs != null)
            {
                foreach (DataRow dr in dtTFTPs.Rows)
                {
                    if (dr[0].ToString().ToUpper().Equals("WEBCARD_CLIENTES.CSV"))
                    {
                        ehLeitura = true;
                        break;
                    }
                }
            }
            return ehLeitura;
        }
    }
}
