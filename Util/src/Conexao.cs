/*
 * Reads MySQL connection settings from an XML file and builds on them every database operation the
 * program needs here: connections, readers, adapters and commands, and on top of those the queries
 * and updates for cards, sequence numbers, installments, change logs, authorization lists, boletos
 * and supplier lists. Most higher-level methods take the connection by ref, open it when it is
 * closed and close it again before returning, so one closed connection can be passed through
 * chained calls such as altDepCart to alterBD to salvLog to getSequencial. Many stored values are
 * kept encoded, so filters and results pass through Funcao.getEncript and Funcao.getDecript in
 * both directions. Failures are often caught and turned into false, null, zero or a message string
 * instead of being thrown.
 */
using System;
using Componentes.SYRELIN.Bases;
using System.Data;
using MySql.Data.MySqlClient;
using System.Security.Cryptography;
using System.Text;

namespace Util
{
    /// <summary>
    /// Holds the settings read once in the constructor; getConexao builds each connection from them
    /// with pooling off, so each call yields a new MySqlConnection that is not yet open.
    /// </summary>
    public class Conexao
    {
        /// <summary>
        /// Server host for the connection string, taken from the pathBanco column.
        /// </summary>
        private string path;
        /// <summary>
        /// User and password are kept after getDecript, because they go straight into the
        /// connection string.
        /// </summary>
        private string usuario;
        private string senha;
        private string nomeBD;
        /// <summary>
        /// Kept so exAjAcumDir can give RelInsti the same settings file.
        /// </summary>
        string pathXML;

        /// <summary>
        /// Settings are read here, so a missing file or column throws from the constructor rather
        /// than leaving a half-filled object.
        /// </summary>
        public Conexao(string pathXML)
        {
            this.pathXML = pathXML;
            carrBanco(pathXML);
        }

        /// <summary>
        /// Only the first row of the first table is read, and any other rows or tables in the XML
        /// are ignored; that row must have the columns namBanco, pathBanco, userBanco and
        /// passBanco.
        /// </summary>
        private void carrBanco(string pathXML)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(pathXML);

            this.nomeBD = ds.Tables[0].Rows[0]["namBanco"].ToString();
            this.path = ds.Tables[0].Rows[0]["pathBanco"].ToString();

            // Credentials are stored encoded in the XML and pass through getDecript before use.
            this.usuario = Funcao.getDecript(ds.Tables[0].Rows[0]["userBanco"].ToString());
            this.senha = Funcao.getDecript(ds.Tables[0].Rows[0]["passBanco"].ToString());

            ds = null;
        }
        #region CONTATO COM O BANCO DE DADOS

        /// <summary>
        /// Returns a new, closed connection each time; the caller owns it and must open, close and
        /// dispose it. With pooling=false every Open makes its own server connection. If building
        /// the connection throws, null is returned.
        /// </summary>
        public IDbConnection getConexao()
        {
            IDbConnection retorno = null;
            try
            {
                retorno = new MySqlConnection("server=" + this.path + ";user id=" + this.usuario + ";password=" + this.senha +
                                                          ";database=" + this.nomeBD + ";pooling=false");
            }
            catch
            {

                return null;
            }
            return retorno;
        }

        /// <summary>
        /// Opens the connection if it is closed and leaves it open; the callers here close it
        /// themselves after Fill. The SQL first passes through comum.Funcoes.ajusSQL, as it does in
        /// getDataReader and alterBD. The cast needs a MySqlConnection, such as one from
        /// getConexao.
        /// </summary>
        public IDbDataAdapter getDataAdapter(string sql, ref IDbConnection conexao)
        {
            sql = comum.Funcoes.ajusSQL(sql);

            if (conexao.State == ConnectionState.Closed)
                conexao.Open();

            return new MySqlDataAdapter(sql, (MySqlConnection)conexao);
        }

        /// <summary>
        /// Returns a command that is not yet bound; callers must set Connection, and also
        /// Transaction when one is open.
        /// </summary>
        public IDbCommand getCommand()
        {
            IDbCommand retorno = null;

            retorno = new MySqlCommand();

            return retorno;
        }

        public IDbDataParameter getParam()
        {
            return new MySqlParameter();
        }

        /// <summary>
        /// The name must match the placeholder in CommandText, including the leading @ used
        /// throughout this class.
        /// </summary>
        private void addParam(IDbCommand cmd, string nome, object valor)
        {
            IDbDataParameter param = getParam();
            param.ParameterName = nome;
            param.Value = valor;
            cmd.Parameters.Add(param);
        }

        /**
         * Metodo que retorna o um DataReader de acordo com a requisição
         * 
         * @return IDataReader
         **/
        public IDataReader getDataReader(string sql, ref IDbConnection conexao)
        {
            // Any failure, including a failed Open, is caught and returns null instead of
            // throwing.
            try
            {
                sql = comum.Funcoes.ajusSQL(sql);

                if (conexao.State == ConnectionState.Closed)
                    conexao.Open();

                IDbCommand cmd = conexao.CreateCommand();
                cmd.Connection = conexao;
                cmd.CommandText = sql;
                IDataReader reader;
                // If the first ExecuteReader throws, the connection is closed and reopened and the
                // same command runs once more. MySQL allows only one open reader per connection,
                // so a reader left open on it makes the first attempt fail, and the reopen clears
                // that. A second failure goes to the outer catch and returns null.
                try
                {
                    reader = cmd.ExecuteReader();
                }
                catch
                {
                    //09/01/16 - Evitar que fique com objeto auxiliar aberto
                    //---------------------------------------
                    conexao.Close();
                    conexao.Open();
                    //---------------------------------------
                    reader = cmd.ExecuteReader();
                }
                // The reader is returned open and keeps the connection busy. The caller must Close
                // it before running another command on the same connection.
                cmd = null;
                System.GC.Collect();

                return reader;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Runs one non-query statement and returns true only if it ran without an exception. The
        /// affected-row count is not checked, so an update that matches no row still returns true.
        /// The connection is closed on success; on failure the empty catch skips that Close, so it
        /// may stay open.
        /// </summary>
        public bool alterBD(string id, string instSQL, ref IDbConnection conexao)
        {
            bool retorno = false;

            if (id.Equals("CT"))
                id = comum.Funcoes.getIDWeb();

            try
            {
                // The SQL goes through comum.Funcoes.ajusEncrSQL and then ajusSQL, in that order.
                // execSQL uses the same order.
                instSQL = comum.Funcoes.ajusEncrSQL(instSQL);
                instSQL = comum.Funcoes.ajusSQL(instSQL);

                if (conexao.State == ConnectionState.Closed)
                    conexao.Open();

                IDbCommand cmd = conexao.CreateCommand();
                cmd.CommandText = instSQL;
                cmd.ExecuteNonQuery();

                cmd.Dispose();
                cmd = null;

                retorno = true;

                // Because the connection is closed here, the methods that call alterBD and then
                // salvLog or getSequencial reopen it themselves before going on.
                conexao.Close();

                System.GC.Collect();
            }
            catch
            {
            }

            return retorno;
        }
        #endregion


        #region METODOS PARA USO GERAL

        /// <summary>
        /// Reserves the next number for a table in CF_SEQUENCIAL, writes it back and returns it.
        /// Example: a stored 41 gives 42; with codReserv {42, 43} the loop moves it to 43 and then
        /// to 44, and 44 is both written and returned. Reserved values are checked in array order,
        /// so {43, 42} yields only 43. The connection is closed on return.
        /// </summary>
        public int getSequencial(string tabela, int[] codReserv, ref IDbConnection conexao)
        {
            string sql = "select ULTIM_SEQUE from CF_SEQUENCIAL where TABEL_SEQUE = '" + tabela + "'";

            int retorno = 0;
            string comle = "";
            bool existe = false;
            if (conexao.State != ConnectionState.Open)
                conexao.Open();

            IDataReader dr = getDataReader(sql, ref conexao);
            // When the table has no row, retorno stays 0 and becomes 1, and an insert that writes
            // '1' is prepared instead of an update. In that case codReserv can raise the returned
            // number above the 1 that is stored.
            if (dr.Read())
                int.TryParse(dr[0].ToString(), out retorno);
            else
                existe = true;

            retorno++;

            if (codReserv != null)
            {
                foreach (int i in codReserv)
                {
                    if (retorno == i)
                        retorno++;

                    comle = comle + "'" + i.ToString() + "', ";
                }
            }
            dr.Close();

            if (existe)
                sql = "insert into CF_SEQUENCIAL (ULTIM_SEQUE, TABEL_SEQUE) values('1', '" + tabela + "')";
            else
                sql = "update CF_SEQUENCIAL set ULTIM_SEQUE = " + retorno.ToString() + " where TABEL_SEQUE = '" + tabela + "'";

            dr.Close();
            dr.Dispose();
            dr = null;
            // The result of alterBD is not checked, so the number is returned even if the insert
            // or update did not go through.
            alterBD(comum.Funcoes.getIDWeb(), sql, ref conexao);
            conexao.Close();

            System.GC.Collect();
            return retorno;
        }

        /// <summary>
        /// Sets a card's status and records the change in cf_movstcart inside one transaction, so
        /// either both rows are written or neither is. A card whose stored status reads "2" after
        /// getDecript is left alone and false is returned. False is also returned when any step of
        /// the update throws.
        /// </summary>
        public bool altStatCart(string nrCartao, string status, string user, ref IDbConnection conexao)
        {
            bool ret = false;
            bool cartCanc = false;
            //verificar se o cartao ja esta cancelado, se for nao sera alterado
            if (conexao.State != ConnectionState.Open)
                conexao.Open();

            // The status check runs first, on its own, and closes the connection in finally. It
            // has no catch, so a failure here throws to the caller instead of returning false.
            string sqlStatus = "select SITUA_CARTA from CF_CARTAO where NUMER_CARTA = @nrcartao";
            try
            {
                IDbCommand cmdStatus = getCommand();
                cmdStatus.Connection = conexao;
                cmdStatus.CommandText = comum.Funcoes.ajusSQL(sqlStatus);
                addParam(cmdStatus, "@nrcartao", nrCartao);
                IDataReader dr = cmdStatus.ExecuteReader();
                cmdStatus = null;
                if (dr.Read())
                {
                    if (Funcao.getDecript(dr[0].ToString()).Equals("2"))
                        cartCanc = true;
                }
                dr.Close();
                dr.Dispose();
                dr = null;
            }
            finally
            {
                conexao.Close();
            }

            if (cartCanc)
                return false;

            // Opened without a state check, because the finally above has just closed the
            // connection. Open on an already-open connection would throw.
            conexao.Open();

            string sql = "update cf_cartao set SITUA_CARTA = @status where NUMER_CARTA = @nrcartao";
            var trans = conexao.BeginTransaction();
            IDbCommand command = getCommand();
            command.Connection = conexao;
            command.Transaction = trans;

            try
            {
                command.CommandText = sql;
                addParam(command, "@status", status);
                addParam(command, "@nrcartao", nrCartao);
                command.ExecuteNonQuery();

                // The same command object is reused for the insert. Parameters.Clear is needed
                // because the update's @status and @nrcartao would otherwise stay attached, and
                // adding them again would repeat those names.
                sql = "insert into cf_movstcart (CARTA_MOVIM, DATA_MOVIM, HORA_MOVIM, STATU_MOVIM, CNPJ_MOVIM) values (" +
                      "@nrcartao, @data, @hora, @status, @user)";

                if (conexao.State != ConnectionState.Open)
                    conexao.Open();
                command.Parameters.Clear();
                command.CommandText = sql;
                addParam(command, "@nrcartao", nrCartao);
                // Date and time are stored as two separate encoded strings, in dd/MM/yyyy and
                // HH:mm:ss form, taken from the local clock.
                addParam(command, "@data", Funcao.getEncript(DateTime.Now.ToString("dd/MM/yyyy")));
                addParam(command, "@hora", Funcao.getEncript(DateTime.Now.ToString("HH:mm:ss")));
                addParam(command, "@status", status);
                addParam(command, "@user", user);
                command.ExecuteNonQuery();

                trans.Commit();
                ret = true;
            }
            catch
            {
                // Any exception rolls back both statements and leaves ret false; the exception
                // itself is discarded.
                if (trans != null)
                    trans.Rollback();

            }
            finally
            {
                command = null;
                trans = null;
                // The connection is closed on every path, so the caller gets it back closed.
                conexao.Close();
            }
            return ret;
        }

        /// <summary>
        /// Sets DTCON_PARCE to today on every installment that falls due after today for the given
        /// employee and institution. The date-based getAutoriz can filter on that column when
        /// dtContab is true. cpfEncr and cnpjEncr must already be encoded, because they are
        /// compared directly with the stored columns. Returns true only if the select and every
        /// update succeed. No transaction is used, so updates already made stay applied when a
        /// later one fails.
        /// </summary>
        public bool antecParcFut(string cpfEncr, string cnpjEncr, ref IDbConnection conexao)
        {
            bool retorno = false;

            if (conexao.State != ConnectionState.Open)
                conexao.Open();

            // One timestamp serves both the filter and every update, so they all use the same day.
            // The comparison is a strict "greater than", so installments due today are not
            // changed.
            DateTime dat = DateTime.Now;

            string sqlGrava = "select P.* from CF_PARCELA P " +
                         "join CF_VENDA V on P.AUTOR_PARCE = V.AUTOR_VENDA and P.FORNE_VENDA = V.FORNE_VENDA " +
                         "join CF_CARTAO C on V.CARTA_VENDA = C.NUMER_CARTA " +
                         "where P.VENCI_PARCE > '" + dat.ToString("yyyy-MM-dd") +
                         "' and C.CNPJ_INSTI = '" + cnpjEncr + "' and C.CPF_FUNCI = '" + cpfEncr + "'";
            try
            {
                // Fill loads every matching installment before any update runs, so no reader is
                // open while the updates execute on the same connection.
                IDataAdapter da = getDataAdapter(sqlGrava, ref conexao);
                DataSet ds = new DataSet();
                da.Fill(ds);
                conexao.Close();
                string sql;
                // Each row is updated by its full key (AUTOR_PARCE, FORNE_VENDA and ORDEM_PARCE),
                // and the connection is opened and closed once per row.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    sql = "update cf_parcela set DTCON_PARCE = '" + dat.ToString("yyyy-MM-dd") +
                            "' where AUTOR_PARCE = '" + dr["AUTOR_PARCE"].ToString() +
                            "' and FORNE_VENDA = '" + dr["FORNE_VENDA"].ToString() +
                            "' and ORDEM_PARCE = '" + dr["ORDEM_PARCE"].ToString() + "'";

                    if (conexao.State != ConnectionState.Open)
                        conexao.Open();

                    IDbCommand comando = conexao.CreateCommand();
                    comando.CommandText = sql;
                    comando.ExecuteNonQuery();

                    comando.Dispose();
                    comando = null;
                    conexao.Close();
                }

                ds.Dispose();
                ds = null;
                da = null;

                retorno = true;
            }
            catch
            {
            }
            finally
            {
                conexao.Close();
            }
            return retorno;
        }


        /// <summary>
        /// Writes one audit row to cf_alter and returns a message string, not a bool; the callers
        /// in this class ignore it. Table, timestamp, field and user are passed through getEncript
        /// here. chave and vlrAnt are stored as given, so callers pass them already encoded.
        /// </summary>
        public string salvLog(string tabela, string campo, string chave, string vlrAnt, string user, ref IDbConnection conexao)
        {
            string mensagem = "";
            string sqlGrava = "";

            // getSequencial closes the connection on return, which is why it is checked and
            // reopened right after. The code is taken before the transaction starts, so the number
            // is used up even if the insert rolls back.
            int codigo = getSequencial("CF_ALTER", null, ref conexao);

            if (conexao.State != ConnectionState.Open)
                conexao.Open();

            var trans = conexao.BeginTransaction();
            IDbCommand command = getCommand();
            command.Connection = conexao;
            command.Transaction = trans;
            try
            {
                sqlGrava = "insert into cf_alter (CODIG_ALTER, TABEL_ALTER, CHAVE_ALTER, DTHOR_ALTER, CAMPO_ALTER, VLANT_ALTER, USUAR_ALTER) values (" +
                                                   "@codigo, @tabela, @chave, @dthor, @campo, @vlrant, @user)";

                if (conexao.State != ConnectionState.Open)
                    conexao.Open();

                command.CommandText = sqlGrava;
                addParam(command, "@codigo", codigo.ToString());
                // The table name is upper-cased before it is encoded, so lookups by table must use
                // the upper-case name.
                addParam(command, "@tabela", Funcao.getEncript(tabela.ToUpper()));
                addParam(command, "@chave", chave);
                // Date and time go into one encoded field, in the form "dd/MM/yyyy HH:mm:ss".
                addParam(command, "@dthor", Funcao.getEncript(DateTime.Now.ToString("dd/MM/yyyy") + " " + DateTime.Now.ToString("HH:mm:ss")));
                addParam(command, "@campo", Funcao.getEncript(campo));
                addParam(command, "@vlrant", vlrAnt);
                addParam(command, "@user", Funcao.getEncript(user));
                command.ExecuteNonQuery();

                trans.Commit();

                mensagem = "Log gravado com sucesso!!!";
            }
            catch (Exception erro)
            {
                if (trans != null)
                    trans.Rollback();

                // The message contains the SQL with its placeholders only, not the bound values.
                mensagem = "Erro ao tentar gerar o log. Erro: " + erro.Message + " sql: " + sqlGrava;
            }

            command = null;
            trans = null;

            conexao.Close();

            return mensagem;
        }


        /// <summary>
        /// Builds a table named AUTOR in two passes. The first pass reads single-payment sales
        /// (PARCE_VENDA encoding "1") that match wherCompAut, and each gets NUMER_PARCE "1/1". When
        /// compet is not empty, a second pass adds one row per installment of that competence that
        /// matches wherCompParc. wherCompAut and wherCompParc must be non-empty conditions, because
        /// each follows an "and". sqlOrdAut is appended as given, for example as an order by
        /// clause.
        /// </summary>
        public DataTable getAutoriz(string cposExtras, string wherCompAut, string wherCompParc, string compet,
                                    string sqlOrdAut, ref IDbConnection conexao)
        {
            DataTable retorno = new DataTable();

            try
            {
                if (conexao.State != ConnectionState.Open)
                    conexao.Open();

                string campos = "V.AUTOR_VENDA, V.DATA_VENDA, V.HORA_VENDA, V.VALOR_VENDA, PFN.FANTA_PESSO as FANTA_FORNE, M.DESCR_MUNIC";

                // With an empty cposExtras only the six base columns are selected. Any extra
                // columns are added to both the select and the group by.
                if (!cposExtras.Equals(""))
                    campos = campos + ", " + cposExtras;

                string sql = "select " + campos;

                sql = sql + " from CF_VENDA V join CF_FORNECEDOR FN on V.FORNE_VENDA = FN.CNPJ_FORNE " +
                      "join CF_PESSOA PFN on FN.CNPJ_FORNE = PFN.CNPJ_PESSO " +
                      "join CF_MUNICIPIO M on PFN.CHAVE_MUNIC = M.CHAVE_MUNIC " +
                      "join CF_CARTAO C on V.CARTA_VENDA = C.NUMER_CARTA " +
                      "join CF_FUNCIONARIO F on C.CPF_FUNCI = F.CPF_FUNCI and C.CNPJ_INSTI = F.CNPJ_INSTI " +
                      "join CF_INSTITUICAO I on C.CNPJ_INSTI = I.CNPJ_INSTI " +
                      "join CF_PESSOA PI on I.CNPJ_INSTI = PI.CNPJ_PESSO " +
                      "where V.PARCE_VENDA = '" + Funcao.getEncript("1") + "' and " + wherCompAut.Trim();

                //****A contagem dos campos comum esta prejudicando o select que eh gerado na parcelado

                campos = campos.Replace(" as FANTA_FORNE", "");
                // Together with the Replace above, this strips the two known aliases before the
                // column list is reused in group by, where "as" clauses are not allowed. An extra
                // column with any other alias would stay in the group by text.
                campos = campos.Replace(" as DESCR_INSTI", "");
                sql = sql + " group by " + campos;

                if (!sqlOrdAut.Trim().Equals(""))
                    sql = sql + " " + sqlOrdAut.Trim();

                IDataAdapter adp = getDataAdapter(sql, ref conexao);

                DataSet ds = new DataSet();
                adp.Fill(ds);
                conexao.Close();
                retorno = ds.Tables[0];
                retorno.TableName = "AUTOR";

                // NUMER_PARCE is added after Fill, so it is a string column that does not come
                // from the query.
                retorno.Columns.Add("NUMER_PARCE");

                DataRow drNew;
                int i;

                foreach (DataRow dr in retorno.Rows)
                {
                    dr["NUMER_PARCE"] = "1/1";
                    // FANTA_FORNE is rewritten in place as the supplier name after getDecript,
                    // then " - ", then the town.
                    dr["FANTA_FORNE"] = Funcao.getDecript(dr["FANTA_FORNE"].ToString()) + " - " + dr["DESCR_MUNIC"].ToString();
                }

                ds.Dispose();

                if (!compet.Equals(""))
                {
                    // The first query is turned into the installment query by editing its text.
                    // The extra columns are inserted just before the first "from". Everything from
                    // the first "where" onward is cut, which drops the single-payment filter, the
                    // group by and the ordering. CF_PARCELA is then joined with a new where. This
                    // relies on the first lower-case "from" and "where" being the real clauses, so
                    // cposExtras must not contain those words in lower case.
                    sql = sql.Insert(sql.IndexOf("from") - 1, ", V.PARCE_VENDA, P.VALOR_PARCE, P.ORDEM_PARCE");
                    sql = sql.Remove(sql.IndexOf("where")).Trim();

                    sql = sql + " join CF_PARCELA P on V.AUTOR_VENDA = P.AUTOR_PARCE and V.FORNE_VENDA = P.FORNE_VENDA " +
                                "where P.MES_PARCE = '" + Funcao.getEncript(compet) + "' and " + wherCompParc;

                    // After this Fill the connection stays open until the finally closes it.
                    adp = getDataAdapter(sql, ref conexao);

                    ds = new DataSet();
                    adp.Fill(ds);

                    // Each installment row copies every column of retorno by name from the
                    // installment result, which selects the same list plus three more columns.
                    // NUMER_PARCE becomes the encoded "order/total": installment 2 of a sale whose
                    // PARCE_VENDA reads 5 gives getEncript("2/5"). Rows from the first pass keep a
                    // plain "1/1".
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        drNew = retorno.NewRow();

                        for (i = 0; i < retorno.Columns.Count; i++)
                        {
                            if (!retorno.Columns[i].ColumnName.Equals("NUMER_PARCE"))
                                drNew[retorno.Columns[i].ColumnName] = dr[retorno.Columns[i].ColumnName].ToString();
                        }

                        drNew["VALOR_VENDA"] = dr["VALOR_PARCE"].ToString();
                        drNew["NUMER_PARCE"] = Funcao.getEncript(dr["ORDEM_PARCE"].ToString() + "/" + Funcao.getDecript(dr["PARCE_VENDA"].ToString()));
                        // The supplier text is built from the raw value copied above, so
                        // installment rows get the same "name - town" form as the first pass.
                        drNew["FANTA_FORNE"] = Funcao.getDecript(drNew["FANTA_FORNE"].ToString()) + " - " + drNew["DESCR_MUNIC"].ToString();

                        retorno.Rows.Add(drNew);
                    }

                    drNew = null;
                }

                ds.Dispose();
                ds = null;
                adp = null;
            }
            finally
            {
                conexao.Close();
            }
            return retorno;
        }


        /// <summary>
        /// Uses the same two-pass build as the competence overload, but the installment pass
        /// filters by a date range on VENCI_PARCE, or on DTCON_PARCE when dtContab is true. A
        /// dtInic of DateTime.MinValue skips the installment pass. A dtFim of MinValue leaves the
        /// range open-ended (&gt;= dtInic). An end date before the start returns an empty table
        /// with no columns and no database access.
        /// </summary>
        public DataTable getAutoriz(string cposExtras, string wherCompAut, string wherCompParc,
                            DateTime dtInic, DateTime dtFim, string sqlOrdAut, bool dtContab, ref IDbConnection conexao)
        {
            DataTable retorno = new DataTable();

            if (dtFim != DateTime.MinValue)
                if (dtFim < dtInic)
                    return retorno;

            try
            {
                if (conexao.State != ConnectionState.Open)
                    conexao.Open();

                string campos = "V.AUTOR_VENDA, V.DATA_VENDA, V.HORA_VENDA, V.VALOR_VENDA, PFN.FANTA_PESSO as FANTA_FORNE, M.DESCR_MUNIC";

                if (!cposExtras.Equals(""))
                    campos = campos + ", " + cposExtras;

                string sql = "select " + campos;

                sql = sql + " from CF_VENDA V join CF_FORNECEDOR FN on V.FORNE_VENDA = FN.CNPJ_FORNE " +
                      "join CF_PESSOA PFN on FN.CNPJ_FORNE = PFN.CNPJ_PESSO " +
                      "join CF_MUNICIPIO M on PFN.CHAVE_MUNIC = M.CHAVE_MUNIC " +
                      "join CF_CARTAO C on V.CARTA_VENDA = C.NUMER_CARTA " +
                      "join CF_FUNCIONARIO F on C.CPF_FUNCI = F.CPF_FUNCI and C.CNPJ_INSTI = F.CNPJ_INSTI " +
                      "join CF_INSTITUICAO I on C.CNPJ_INSTI = I.CNPJ_INSTI " +
                      "join CF_PESSOA PI on I.CNPJ_INSTI = PI.CNPJ_PESSO " +
                      "where V.PARCE_VENDA = '" + Funcao.getEncript("1") + "' and " + wherCompAut.Trim();

                int i;
                int pos = 0;
                // Removes every " AS alias" from the column list before it is reused in group by;
                // the match ignores case. Example: "A, B as X, C" finds " as X", cuts it up to the
                // next comma and leaves "A, B, C". The loop repeats until no match is left. The
                // select itself keeps its aliases.
                pos = campos.ToUpper().IndexOf(" AS ");

                //09/01/16 - Implementar remoção dos alias, para evitar erro de nome de coluna
                //---------------------------------------
                int cont = 0;
                string ini = "";
                while (pos > 0)
                {
                    ini = campos.Substring(pos);
                    cont = ini.IndexOf(",");
                    if (cont > 0)
                        ini = ini.Remove(cont);

                    campos = campos.Remove(campos.IndexOf(ini), ini.Length);
                    pos = campos.ToUpper().IndexOf(" AS ");
                }
                //---------------------------------------

                sql = sql + " group by " + campos;

                if (!sqlOrdAut.Trim().Equals(""))
                    sql = sql + " " + sqlOrdAut.Trim();

                IDataAdapter adp = getDataAdapter(sql, ref conexao);

                DataSet ds = new DataSet();
                adp.Fill(ds);
                conexao.Close();
                retorno = ds.Tables[0];
                retorno.TableName = "AUTOR";

                retorno.Columns.Add("NUMER_PARCE");

                DataRow drNew;

                foreach (DataRow dr in retorno.Rows)
                {
                    dr["NUMER_PARCE"] = "1/1";
                    dr["FANTA_FORNE"] = Funcao.getDecript(dr["FANTA_FORNE"].ToString()) + " - " + dr["DESCR_MUNIC"].ToString();
                }

                ds.Dispose();

                if (dtInic != DateTime.MinValue)
                {
                    // VENCI_PARCE is added to the installment select because it replaces
                    // DATA_VENDA below. The same text editing as in the competence overload
                    // removes the first where and everything after it.
                    sql = sql.Insert(sql.IndexOf("from") - 1, ", V.PARCE_VENDA, P.VALOR_PARCE, P.ORDEM_PARCE, P.VENCI_PARCE");
                    sql = sql.Remove(sql.IndexOf("where")).Trim();

                    sql = sql + " join CF_PARCELA P on V.AUTOR_VENDA = P.AUTOR_PARCE and V.FORNE_VENDA = P.FORNE_VENDA ";

                    string campo = "VENCI_PARCE";

                    if (dtContab)
                        campo = "DTCON_PARCE";

                    // Dates are written as yyyy-MM-dd. "between" includes both end days.
                    if (dtFim != DateTime.MinValue)
                        sql = sql + "where P." + campo + " between '" + dtInic.ToString("yyyy-MM-dd") +
                            "' and '" + dtFim.ToString("yyyy-MM-dd") + "'";
                    else
                        sql = sql + "where P." + campo + " >= '" + dtInic.ToString("yyyy-MM-dd") + "'";

                    sql = sql + " and " + wherCompParc;

                    adp = getDataAdapter(sql, ref conexao);

                    ds = new DataSet();
                    adp.Fill(ds);

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        drNew = retorno.NewRow();

                        for (i = 0; i < retorno.Columns.Count; i++)
                        {
                            if (!retorno.Columns[i].ColumnName.Equals("NUMER_PARCE"))
                                drNew[retorno.Columns[i].ColumnName] = dr[retorno.Columns[i].ColumnName].ToString();
                        }

                        // DATA_VENDA is set to the installment due date in dd/MM/yyyy form, even
                        // when the filter used DTCON_PARCE. DateTime.Parse throws on a value it
                        // cannot read, and that exception leaves the method, because there is only
                        // a finally.
                        drNew["DATA_VENDA"] = DateTime.Parse(dr["VENCI_PARCE"].ToString()).ToString("dd/MM/yyyy");
                        drNew["VALOR_VENDA"] = dr["VALOR_PARCE"].ToString();
                        drNew["NUMER_PARCE"] = Funcao.getEncript(dr["ORDEM_PARCE"].ToString() + "/" + Funcao.getDecript(dr["PARCE_VENDA"].ToString()));
                        drNew["FANTA_FORNE"] = Funcao.getDecript(drNew["FANTA_FORNE"].ToString()) + " - " + drNew["DESCR_MUNIC"].ToString();

                        retorno.Rows.Add(drNew);
                    }

                    drNew = null;
                }

                ds.Dispose();
                ds = null;
                adp = null;
            }
            finally
            {
                conexao.Close();
            }
            return retorno;
        }


        /// <summary>
        /// Writes a new DEPEN_FUNCI value for one employee and, if alterBD reports success, logs
        /// the old value vlrAnt. The log key is getEncript of "cpf|cnpj", built from getDecript of
        /// the arguments, so cnpjInst and cpfCart arrive encoded. The result of salvLog does not
        /// affect the return value.
        /// </summary>
        public bool altDepCart(string cnpjInst, string cpfCart, string vlrAnt, string novDep,
                                string user, ref IDbConnection conexao)
        {
            bool retorno = false;
            string sql;

            // A blank or whitespace-only novDep is stored as an empty string, not as given.
            if (novDep.Trim().Equals(""))
                sql = "update cf_funcionario set DEPEN_FUNCI = ''";
            else
                sql = "update cf_funcionario set DEPEN_FUNCI = '" + novDep + "'";

            sql = sql + " where CNPJ_INSTI = '" + cnpjInst + "' and CPF_FUNCI = '" + cpfCart + "'";

            try
            {
                retorno = alterBD(comum.Funcoes.getIDWeb(), sql, ref conexao);

                if (retorno)
                    salvLog("CF_FUNCIONARIO", "DEPEN_FUNCI", Funcao.getEncript(Funcao.getDecript(cpfCart) + "|" +
                            Funcao.getDecript(cnpjInst)), vlrAnt, user, ref conexao);

            }
            finally
            {
                conexao.Close();
            }
            return retorno;
        }

        /// <summary>
        /// Follows the same pattern as altDepCart, but for LIMIT_CARTA on cf_cartao. novLim is
        /// written as given, so it must already be in stored form. Every card matching the CNPJ and
        /// CPF pair gets the new limit.
        /// </summary>
        public bool altLimCart(string cnpjInst, string cpfCart, string vlrAnt, string novLim,
                                string user, ref IDbConnection conexao)
        {
            bool retorno = false;
            try
            {
                string sql = "update cf_cartao set LIMIT_CARTA = '" + novLim +
                            "' where CNPJ_INSTI = '" + cnpjInst + "' and CPF_FUNCI = '" + cpfCart + "'";

                retorno = alterBD(comum.Funcoes.getIDWeb(), sql, ref conexao);

                if (retorno)
                    salvLog("CF_CARTAO", "LIMIT_CARTA", Funcao.getEncript(Funcao.getDecript(cpfCart) + "|" +
                            Funcao.getDecript(cnpjInst)), vlrAnt, user, ref conexao);

            }
            finally
            {
                conexao.Close();
            }
            return retorno;
        }

        /// <summary>
        /// Inserts, updates or deletes the employee's CF_AJUDACUSTO row, then logs the change with
        /// a field name that marks what was done. A value above 0 and no row means insert, logged
        /// as RPMINSERT. A value above 0 and a row means update, logged as VALOR_AJUDA. A value of
        /// 0 or less and a row means delete, logged as RPMDELETE. A value of 0 or less and no row
        /// means nothing runs and false is returned.
        /// </summary>
        public bool altAjCustCart(string cnpjInst, string cpfCart, string vlrAnt, string novVlrAjud,
                                  string user, ref IDbConnection conexao)
        {
            bool retorno = false;
            string sql, vlrExis;

            vlrExis = "";
            double novVlr = 0;
            // novVlrAjud is run through getDecript and parsed; a value that does not parse counts
            // as 0, which leads to the delete branch. It is re-encoded from novVlr.ToString(), so
            // the stored text follows the current culture's number format.
            double.TryParse(Funcao.getDecript(novVlrAjud), out novVlr);

            try
            {
                sql = "select CPF_AJUDA from CF_AJUDACUSTO " +
                       " where CNPJ_INSTI = '" + cnpjInst + "' and CPF_AJUDA = '" + cpfCart + "'";

                IDataReader dr = getDataReader(sql, ref conexao);

                if (dr.Read())
                    vlrExis = dr[0].ToString();

                dr.Close();

                if (novVlr > 0)
                {
                    if (vlrExis.Trim().Equals(""))
                    {
                        sql = "insert into CF_AJUDACUSTO (CPF_AJUDA, CNPJ_INSTI, VALOR_AJUDA) values ('" +
                              cpfCart + "', '" + cnpjInst + "', '" + Funcao.getEncript(novVlr.ToString()) + "')";
                        // From here on vlrExis no longer holds the CPF that was found; it holds
                        // the field name passed to salvLog.
                        vlrExis = "RPMINSERT";
                    }
                    else
                    {
                        sql = "update CF_AJUDACUSTO set VALOR_AJUDA = '" + Funcao.getEncript(novVlr.ToString()) + "' " +
                              "where CNPJ_INSTI = '" + cnpjInst + "' and CPF_AJUDA = '" + cpfCart + "'";
                        vlrExis = "VALOR_AJUDA";
                    }
                }
                else
                {
                    if (!vlrExis.Trim().Equals(""))
                    {
                        sql = "delete from CF_AJUDACUSTO " +
                            " where CNPJ_INSTI = '" + cnpjInst + "' and CPF_AJUDA = '" + cpfCart + "'";
                    }
                    else
                        sql = "";

                    vlrExis = "RPMDELETE";
                }

                if (!sql.Equals(""))
                    retorno = alterBD(comum.Funcoes.getIDWeb(), sql, ref conexao);

                if (retorno)
                    salvLog("CF_AJUDACUSTO", vlrExis, Funcao.getEncript(Funcao.getDecript(cpfCart) + "|" +
                            Funcao.getDecript(cnpjInst)), vlrAnt, user, ref conexao);
            }
            finally
            {
                conexao.Close();
            }
            return retorno;
        }


        /// <summary>
        /// Returns one employee's open balance from CF_PENDPGT: the sum of VALOR_DEBIT minus
        /// PAGO_DEBIT over rows that are not exactly settled, so overpayments count as negative.
        /// Example: 100 owed with 30 paid, plus 50 owed with 60 paid, gives 70 - 10 = 60. A caller
        /// can pass a DataSet that already holds DEBITO per CPF_FUNCI, to avoid one query per
        /// employee. Returns 0 when no row matches.
        /// </summary>
        public double getDebAntFC(DataSet dsDebAnt, string cpfDec, string cnpjDec, string competAtual,
                                  ref IDbConnection conn)
        {
            double debAnt = 0;

            try
            {
                string sql;
                if (dsDebAnt == null)
                {
                    sql = "select CPF_FUNCI, sum(VALOR_DEBIT-PAGO_DEBIT) as DEBITO from CF_PENDPGT where CNPJ_INSTI = '" + Funcao.getEncript(cnpjDec) +
                                 "' and CPF_FUNCI = '" + Funcao.getEncript(cpfDec) + "' and (" +
                                 "PAGO_DEBIT < VALOR_DEBIT or PAGO_DEBIT > VALOR_DEBIT) group by CPF_FUNCI";

                    IDbDataAdapter adapterDebAnt = getDataAdapter(sql, ref conn);

                    dsDebAnt = new DataSet();
                    adapterDebAnt.Fill(dsDebAnt);
                    conn.Close();

                    adapterDebAnt = null;
                }

                // The row is picked from the first table by the encoded CPF through getLinhaTBL; a
                // null row leaves the debt at 0.
                DataRow drEmpr = Funcao.getLinhaTBL(dsDebAnt.Tables[0], "CPF_FUNCI", Funcao.getEncript(cpfDec));
                if (drEmpr != null)
                    double.TryParse(drEmpr["DEBITO"].ToString(), out debAnt);
            }
            finally
            {
                conn.Close();
            }

            return debAnt;
        }


        /// <summary>
        /// Adds up one employee's debt for the current period. It counts single-payment sales whose
        /// DATA2_VENDA falls in the period, plus installments due in it. Both are limited to sales
        /// whose SITUA_VENDA does not encode "C" and whose FUNCI_VENDA encodes "1". The period
        /// comes from setPerioInst with type '1'. When no period is found, both dates stay at
        /// DateTime.MinValue and the range becomes the single day 0001-01-01.
        /// </summary>
        public double getDebAtualFC(string compet, string cpfDec, string cnpjDec, ref IDbConnection conn)
        {
            double debAtual = 0;
            try
            {
                DateTime dtInic1 = DateTime.MinValue;
                DateTime dtFim1 = DateTime.MinValue;

                setPerioInst('1', cnpjDec, compet, ref dtInic1, ref dtFim1, ref conn);

                string sqlVendas = "select sum(V.VALO2_VENDA) as TOTAL from CF_VENDA V join CF_CARTAO C on V.CARTA_VENDA = C.NUMER_CARTA where V.DATA2_VENDA between '" + dtInic1.ToString("yyyy-MM-dd") +
                                 "' and '" + dtFim1.ToString("yyyy-MM-dd") + "' and V.PARCE_VENDA = '" + Funcao.getEncript("1") + "' ";
                string sqlWhere = "and V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and V.FUNCI_VENDA = '" + Funcao.getEncript("1") +
                                 "' and C.CNPJ_INSTI = '" + Funcao.getEncript(cnpjDec) + "' and C.CPF_FUNCI = '" + Funcao.getEncript(cpfDec) + "'";

                sqlVendas = sqlVendas + sqlWhere;

                DataSet ds = new DataSet();
                IDbDataAdapter adp = getDataAdapter(sqlVendas, ref conn);
                adp.Fill(ds);
                conn.Close();
                DataTable dtVendas = ds.Tables[0];

                string sqlParc = "select sum(P.VALO2_PARCE) as TOTAL from CF_PARCELA P " +
                                "join CF_VENDA V on P.AUTOR_PARCE = V.AUTOR_VENDA and P.FORNE_VENDA = V.FORNE_VENDA " +
                                "join CF_CARTAO C on V.CARTA_VENDA = C.NUMER_CARTA where P.VENCI_PARCE between '" + dtInic1.ToString("yyyy-MM-dd") +
                                "' and '" + dtFim1.ToString("yyyy-MM-dd") + "' ";

                sqlParc = sqlParc + sqlWhere;

                ds = new DataSet();
                adp = getDataAdapter(sqlParc, ref conn);
                adp.Fill(ds);
                conn.Close();
                DataTable dtParc = ds.Tables[0];

                string[] colunasTotal = new string[] { "TOTAL" };
                // dtVendas is passed by ref to comum.Funcoes.setTblJunt with TOTAL listed as the
                // column. The value read afterwards from its first cell is returned, and an empty
                // or non-numeric cell, such as a NULL sum, gives 0.
                comum.Funcoes.setTblJunt(ref dtVendas, dtParc, null, colunasTotal);

                if (dtVendas.Rows.Count > 0)
                    double.TryParse(dtVendas.Rows[0][0].ToString(), out debAtual);

                ds.Dispose();
                ds = null;
                adp = null;
                dtVendas.Dispose();
                dtVendas = null;
            }
            finally
            {
                conn.Close();
            }

            return debAtual;
        }

        /// <summary>
        /// Finds an institution's closing period for a competence and type. CF_SEQUEMES holds the
        /// first and last sale sequence numbers of the period, and the dates of those two sales
        /// become dtInic and dtFim. With no matching row, or dates that do not parse after
        /// getDecript, both outputs are DateTime.MinValue, which is the value callers test for.
        /// compet and cnpjInstDec are compared exactly as given.
        /// </summary>
        public void setPerioInst(char tipAut, string cnpjInstDec, string compet, ref DateTime dtInic, ref DateTime dtFim, ref IDbConnection conexao)
        {
            try
            {
                if (conexao.State != ConnectionState.Open)
                    conexao.Open();

                string sql = "select V1.DATA_VENDA as DAT1, V2.DATA_VENDA as DAT2 from CF_SEQUEMES S " +
                            "join CF_VENDA V1 on S.SQINI_INTER = V1.SEQUE_VENDA " +
                            "join CF_VENDA V2 on S.SQFIM_INTER = V2.SEQUE_VENDA " +
                            "where S.MES_SEQUE = '" + compet + "'";

                sql = sql + " and S.TIPO_SEQUE = '" + tipAut.ToString() + "'";
                sql = sql + " and S.CNPJ_SEQUE = '" + cnpjInstDec + "'";

                IDataReader dr = getDataReader(sql, ref conexao);

                DateTime inicio = DateTime.MinValue;
                DateTime fim = DateTime.MinValue;

                if (dr.Read())
                {
                    DateTime.TryParse(Funcao.getDecript(dr["DAT1"].ToString()), out inicio);
                    DateTime.TryParse(Funcao.getDecript(dr["DAT2"].ToString()), out fim);
                }
                dr.Close();
                dtInic = inicio;
                dtFim = fim;

            }
            finally
            {
                conexao.Close();
            }
        }

        /// <summary>
        /// Returns the MES_SEQUE of the period with the highest SEQUE_FINAL for the given type, or
        /// an empty string when there is none. The rows are grouped by month, sorted descending and
        /// cut to the first one with LIMIT 0, 1.
        /// </summary>
        public string getUltCompCom(char tipAut, ref IDbConnection conexao)
        {
            string ret = "";

            try
            {
                if (conexao.State != ConnectionState.Open)
                    conexao.Open();

                string sql = "select MES_SEQUE, max(SEQUE_FINAL) from CF_SEQUEMES where";

                sql = sql + " TIPO_SEQUE = '" + tipAut.ToString() + "'";
                sql = sql + " group by MES_SEQUE order by SEQUE_FINAL desc LIMIT 0 , 1";

                IDataReader dr = getDataReader(sql, ref conexao);

                if (dr.Read())
                    if (!dr[0].ToString().Equals(""))
                        ret = dr[0].ToString();

                dr.Close();
                dr.Dispose();
                dr = null;

                conexao.Close();
            }
            finally
            {
                conexao.Close();
            }

            return ret;
        }

        /// <summary>
        /// Builds an HTML table of one entity's boletos, newest due date first, with alternating
        /// row colours. Unpaid boletos get a print link that carries the our-number, the payer name
        /// and the address; paid ones show the payment date. When ehWC is true only group 3 is
        /// listed, otherwise every group except 3. The query runs on its own connection from
        /// getConexao, which is disposed in finally.
        /// </summary>
        public StringBuilder getHtmRelBolet(bool ehWC, string cnpjEmpres, ref IDbConnection conexao)
        {
            StringBuilder retorno = new StringBuilder();

            retorno.AppendLine("<br>");
            retorno.AppendLine("<table>");
            retorno.AppendLine("<tr bgcolor='#006633'>");
            retorno.AppendLine("<td><div align='center'><strong>VENCIMENTO</strong></div></td>");
            retorno.AppendLine("<td style='width: 100px;'><div align='center'><strong>VALOR</strong></div></td>");
            retorno.AppendLine("<td><div align='center'><strong>SITUAÇÃO/OPÇÃO</strong></div></td>");
            retorno.AppendLine("</tr>");

            IDbConnection conn = getConexao();
            try
            {
                string sql = "select B.VENCI_BOLET, B.VALOR_BOLET, B.NOSNR_BOLET, B.VLRPG_BOLET, B.DTPGT_BOLET, P.DESCR_PESSO, P.LOGRA_PESSO, P.BAIRR_PESSO, P.NRRES_PESSO, " +
                             "M.DESCR_MUNIC, M.ESTAD_MUNIC, M.CEP_MUNIC " +
                             "from boleto B join CF_PESSOA P on B.CNPJE_BOLET = P.CNPJ_PESSO " +
                             "join CF_MUNICIPIO M on P.CHAVE_MUNIC = M.CHAVE_MUNIC where B.CNPJ_BOLET = '" + Funcao.soNumero(cnpjEmpres) + "' ";

                if (ehWC)
                    sql = sql + "and B.GRUPO_BOLET = '3'";
                else
                    sql = sql + "and B.GRUPO_BOLET <> '3'";

                sql = sql + " order by B.VENCI_BOLET desc";

                IDbDataAdapter adp = getDataAdapter(sql, ref conn);

                DataSet ds = new DataSet();

                adp.Fill(ds);
                conn.Close();
                DateTime dt;
                DateTime dtPag;
                decimal vlr;
                decimal vlrPg = 0;
                int i = 0;
                string ender1;
                string num;
                string ender2;

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Values that do not parse leave dt and dtPag at DateTime.MinValue and vlr at
                    // 0. vlrPg is set again on each row, so a paid value that does not parse reads
                    // as 0 and the row shows the print link.
                    DateTime.TryParse(dr["VENCI_BOLET"].ToString(), out dt);
                    DateTime.TryParse(dr["DTPGT_BOLET"].ToString(), out dtPag);
                    decimal.TryParse(dr["VALOR_BOLET"].ToString(), out vlr);
                    decimal.TryParse(dr["VLRPG_BOLET"].ToString(), out vlrPg);

                    num = Funcao.getDecript(dr["NRRES_PESSO"].ToString());

                    if (num.Trim().Equals(""))
                        num = "S/N";

                    ender1 = Funcao.getDecript(dr["LOGRA_PESSO"].ToString()) + ", " + num + " - " +
                             Funcao.getDecript(dr["BAIRR_PESSO"].ToString());

                    // The CEP is formatted by comum.Funcoes.fmtCEP; town and state are stored
                    // plain, unlike the address fields above.
                    ender2 = "CEP: " + comum.Funcoes.fmtCEP(dr["CEP_MUNIC"].ToString()) + " - " +
                             dr["DESCR_MUNIC"].ToString() + "/" + dr["ESTAD_MUNIC"].ToString();

                    // Odd rows (i = 1, 3, ...) get the light green background; the dark green
                    // colour is used only for the header.
                    if (!(i % 2).Equals(0))
                        retorno.AppendLine("<tr bgcolor='lightgreen'>");
                    else
                        retorno.AppendLine("<tr>");

                    retorno.AppendLine("<td class='style2'><div align='center'>" + dt.ToString("dd/MM/yyyy") + "</div></td>");
                    retorno.AppendLine("<td><div align='center'>" + vlr.ToString("n") + "</div></td>");

                    // A paid value of 0 or less counts as unpaid.
                    if (vlrPg <= 0)
                        retorno.AppendLine("<td><img src='imagens/impressora.PNG' width='20' height='20' /><div align='center'><a href='http://www.brarebex.com.br/boleto_bb.php?nossnr=" + dr["NOSNR_BOLET"].ToString() +
                                    "&grupo=3&nomSacad=" + Funcao.getDecript(dr["DESCR_PESSO"].ToString()) + "&ender1=" + ender1 +
                                    "&ender2=" + ender2 + "' target='_blank'>Boleto Bancário</a></div></td>");
                    else
                        retorno.AppendLine("<td><div align='center'>Pago em " + dtPag.ToString("dd/MM/yyyy") + "</div></td>");

                    retorno.AppendLine("</tr>");
                    i++;
                }

                adp = null;
                ds.Dispose();

            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }

            retorno.AppendLine("</table>");

            return retorno;
        }

        /// <summary>
        /// Lists active, visible suppliers as display rows with decoded name, phone, address,
        /// maximum installments and discount. When soEmpCNPJNr is set, only suppliers enabled for
        /// that institution in CF_INSTIFORNE are shown and codMunic is ignored; otherwise the list
        /// is filtered by municipality. Returns null when nothing matches, or the table's
        /// DefaultView sorted by name. It runs on its own connection from getConexao.
        /// </summary>
        public System.Data.DataView getDVRelEst(string soEmpCNPJNr, int codMunic, ref IDbConnection conexao)
        {
            DataView retorno = null;
            IDbConnection conn = getConexao();
            try
            {
                DataTable liberaFornecedor = new DataTable();
                liberaFornecedor.Columns.Add("FANTA_FORNE");
                liberaFornecedor.Columns.Add("FONE_FORNE");
                liberaFornecedor.Columns.Add("ENDER_FORNE");
                liberaFornecedor.Columns.Add("DESCO_FORNE");
                liberaFornecedor.Columns.Add("MXPAR_FORNE");

                DataRow drRet;

                string sql = "select P.FANTA_PESSO, P.LOGRA_PESSO, P.BAIRR_PESSO, P.NRRES_PESSO, P.TELEF_PESSO, M.DESCR_MUNIC, M.ESTAD_MUNIC, " +
                             "F.DESCO_FORNE, F.MXPAR_FORNE from CF_FORNECEDOR F join CF_PESSOA P on F.CNPJ_FORNE = P.CNPJ_PESSO " +
                             "join CF_MUNICIPIO M on P.CHAVE_MUNIC = M.CHAVE_MUNIC";

                if (!soEmpCNPJNr.Equals(""))
                    sql = sql + " join CF_INSTIFORNE ISFN on F.CNPJ_FORNE = ISFN.CNPJ_FORNE";

                // One fixed supplier CNPJ, compared in its stored encoded form, is left out in
                // both branches.
                sql = sql + " where F.SITUA_FORNE = '" + Funcao.getEncript("1") + "' and F.EXIBE_FORNE = '" +
                    Funcao.getEncript("1") + "' and F.CNPJ_FORNE <> 'vk3fhJkPIG990hHS6yrSGA=='";

                if (!soEmpCNPJNr.Equals(""))
                {
                    // The group by folds together duplicate rows that the CF_INSTIFORNE join can
                    // produce when a supplier is linked more than once.
                    sql = sql + " and ISFN.SITUA_FORNE = '" + Funcao.getEncript("1") +
                        "' and ISFN.CNPJ_INSTI = '" + soEmpCNPJNr + "' group by P.FANTA_PESSO, P.LOGRA_PESSO, " +
                        "P.BAIRR_PESSO, P.NRRES_PESSO, P.TELEF_PESSO, M.DESCR_MUNIC, M.ESTAD_MUNIC, F.DESCO_FORNE, F.MXPAR_FORNE";
                }
                else
                    sql = sql + " and P.CHAVE_MUNIC = '" + codMunic.ToString() + "'";

                // The sort that counts is the DataView sort on the decoded name further down,
                // because the stored names are encoded.
                sql = sql + " order by F.FANTA_FORNE";

                IDbDataAdapter adp = getDataAdapter(sql, ref conn);

                DataSet ds = new DataSet();

                adp.Fill(ds);
                conn.Close();
                string num;
                string ender1;
                int numPar;

                string desc;

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    drRet = liberaFornecedor.NewRow();

                    drRet["FANTA_FORNE"] = Funcao.getDecript(dr["FANTA_PESSO"].ToString());
                    drRet["FONE_FORNE"] = Funcao.fmtFone(Funcao.getDecript(dr["TELEF_PESSO"].ToString()));

                    num = Funcao.getDecript(dr["NRRES_PESSO"].ToString());

                    if (num.Trim().Equals(""))
                        num = "S/N";

                    ender1 = Funcao.getDecript(dr["LOGRA_PESSO"].ToString()) + ", " + num + " - " +
                             Funcao.getDecript(dr["BAIRR_PESSO"].ToString());

                    drRet["ENDER_FORNE"] = ender1;

                    // Only more than one installment is shown as "N X", for example 3 gives "3 X".
                    // A value of 1, 0 or one that does not parse shows "-".
                    int.TryParse(Funcao.getDecript(dr["MXPAR_FORNE"].ToString()), out numPar);
                    if (numPar > 1)
                        num = numPar.ToString() + " X";
                    else
                        num = "-";
                    drRet["MXPAR_FORNE"] = num;

                    desc = Funcao.getDecript(dr["DESCO_FORNE"].ToString());

                    // A discount that is not blank gets a " %" suffix, so "5" becomes "5 %"; a
                    // blank one stays blank.
                    if (!desc.Trim().Equals(""))
                        desc = desc + " %";

                    drRet["DESCO_FORNE"] = desc;

                    liberaFornecedor.Rows.Add(drRet);
                }

                adp = null;

                if (liberaFornecedor.Rows.Count > 0)
                {
                    retorno = liberaFornecedor.DefaultView;
                    retorno.Sort = "FANTA_FORNE";
                }
                liberaFornecedor.Dispose();
                liberaFornecedor = null;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }

            return retorno;
        }


        /// <summary>
        /// Runs a raw statement only when id passes idOK or idOK2. It returns true only when at
        /// least one row was affected; a rejected id or any exception returns false. The passed
        /// conexao is opened here and disposed in finally, so the caller cannot reuse it
        /// afterwards.
        /// </summary>
        public bool execSQL(string id, string sql, ref IDbConnection conexao)
        {
            bool retorno = false;

            if (Funcao.idOK(id) || Funcao.idOK2(id))
            {
                IDbConnection conn = getConexao();
                try
                {
                    sql = comum.Funcoes.ajusEncrSQL(sql);
                    // Open is called without a state check, so an already-open connection makes it
                    // throw and the method returns false.
                    conexao.Open();
                    IDbCommand comando = conexao.CreateCommand();
                    comando.CommandText = comum.Funcoes.ajusSQL(sql);
                    retorno = comando.ExecuteNonQuery() > 0;
                    comando = null;

                }
                catch
                {
                    retorno = false;
                }
                finally
                {
                    conexao.Close();
                    conexao.Dispose();
                    conn = null;
                }
            }
            else
                return false;

            return retorno;
        }


        /// <summary>
        /// Recomputes a card's ACUMU_CARTA as old debt plus pending debt and stores it, once id3
        /// passes idOK3. When prmAjusAc.MaxSeq is 0, it first fills MaxSeq, Compet and DatFim from
        /// the latest closed period of this institution. If the institution has none, it uses the
        /// periods stored under the fixed CNPJ literal in the second query. The values found are
        /// written back through the ref parameter. Exceptions become "Erro: " followed by the
        /// message.
        /// </summary>
        public string exAjAcumDir(string id3, ref comum.ParAjusAcum prmAjusAc, ref IDbConnection conexao)
        {
            if (!Funcao.idOK3(id3))
                return "REGISTRO INVALIDO";
            else
            {
                string mens = "";

                bool retorno = false;

                try
                {
                    if (conexao.State != ConnectionState.Open)
                        conexao.Open();

                    string sql = "";

                    if (prmAjusAc.MaxSeq == 0)
                    {
                        sql = "select S.MES_SEQUE, V.DATA_VENDA, max(S.SQFIM_INTER) as FIM from CF_SEQUEMES S " +
                              "join CF_VENDA V on S.SQFIM_INTER = V.SEQUE_VENDA where S.TIPO_SEQUE = '" + prmAjusAc.TipAut.ToString() +
                              "' and S.CNPJ_SEQUE = '" + Funcao.getDecript(prmAjusAc.CnpjEnc) + "' group by S.MES_SEQUE, V.DATA_VENDA " +
                              "order by S.SQFIM_INTER desc LIMIT 0 , 1";

                        IDataReader dr = getDataReader(sql, ref conexao);
                        dr = getDataReader(sql, ref conexao);

                        if (dr.Read())
                            if (!dr[0].ToString().Equals(""))
                            {
                                int fim = 0;
                                int.TryParse(dr["FIM"].ToString(), out fim);

                                prmAjusAc.MaxSeq = fim;

                                DateTime dt;
                                // MES_SEQUE, in MM/yyyy form, gets "01/" in front so it parses as
                                // the first day of that month in the current culture, which must
                                // read the day first. Adding one month makes Compet the month
                                // after the latest closed one, so a December rolls over to January
                                // of the next year.
                                DateTime.TryParse("01/" + dr[0].ToString(), out dt);
                                dt = dt.AddMonths(1);
                                prmAjusAc.Compet = dt.ToString("MM/yyyy");

                                dt = comum.Funcoes.getDatHor("");
                                // TryParse overwrites dt even when it fails and sets
                                // DateTime.MinValue, so DatFim becomes MinValue when DATA_VENDA
                                // does not parse.
                                DateTime.TryParse(Funcao.getDecript(dr["DATA_VENDA"].ToString()), out dt);
                                prmAjusAc.DatFim = dt;

                            }

                        dr.Close();

                        // Runs only when the institution's own query found no period; the same
                        // fields are filled the same way from the fixed-CNPJ rows.
                        if (prmAjusAc.MaxSeq == 0)
                        {
                            sql = "select S.MES_SEQUE, V.DATA_VENDA, max(S.SQFIM_INTER) as FIM from CF_SEQUEMES S " +
                              "join CF_VENDA V on S.SQFIM_INTER = V.SEQUE_VENDA where" +
                              " S.TIPO_SEQUE = '" + prmAjusAc.TipAut.ToString() + "' and S.CNPJ_SEQUE = '12345678000199' " +
                              "group by S.MES_SEQUE, V.DATA_VENDA order by S.SQFIM_INTER desc LIMIT 0 , 1";

                            dr = getDataReader(sql, ref conexao);

                            if (dr.Read())
                                if (!dr[0].ToString().Equals(""))
                                {
                                    int fim = 0;
                                    int.TryParse(dr["FIM"].ToString(), out fim);

                                    prmAjusAc.MaxSeq = fim;

                                    DateTime dt;
                                    DateTime.TryParse("01/" + dr[0].ToString(), out dt);
                                    dt = dt.AddMonths(1);
                                    prmAjusAc.Compet = dt.ToString("MM/yyyy");

                                    dt = comum.Funcoes.getDatHor("");
                                    DateTime.TryParse(Funcao.getDecript(dr["DATA_VENDA"].ToString()), out dt);
                                    prmAjusAc.DatFim = dt;
                                }

                            dr.Close();
                        }

                        dr.Dispose();
                        dr = null;

                        conexao.Close();
                    }
                    double debAntigo = 0;

                    // RelInsti gets the same settings file and the decoded institution CNPJ.
                    // getDebPend covers from DatFim plus one day to DatFim plus one month minus
                    // one day, and sets debAntigo through ref. Example: a DatFim on the 20th gives
                    // the 21st through the 19th of the next month.
                    RelInsti relInsti = new RelInsti(pathXML, Funcao.getDecript(prmAjusAc.CnpjEnc), false);

                    double debPend = relInsti.getDebPend(prmAjusAc.TipAut, prmAjusAc.MaxSeq,
                                        Funcao.getDecript(prmAjusAc.CpfEnc), prmAjusAc.DatFim.AddDays(1),
                                        prmAjusAc.DatFim.AddMonths(1).AddDays(-1), this,
                                        ref conexao, ref debAntigo);

                    // The total is stored encoded from double.ToString, so its text follows the
                    // current culture. The card is matched by its encoded number.
                    sql = "update CF_CARTAO set ACUMU_CARTA = '" + Funcao.getEncript((debAntigo + debPend).ToString()) +
                          "' where NUMER_CARTA = '" + prmAjusAc.NrCartEnc + "'";

                    relInsti = null;
                    retorno = alterBD(comum.Funcoes.getIDWeb(), sql, ref conexao);

                }
                catch (Exception erro)
                {
                    mens = "Erro: " + erro.Message;
                }
                finally
                {
                    conexao.Close();
                }

                // A message is built here only when no exception occurred; alterBD returning false
                // gives "NAO FOI ATUALIZADO".
                if (mens.Equals(""))
                {
                    if (retorno)
                        mens = "CARTAO " + Funcao.getDecript(prmAjusAc.NrCartEnc) + " ATUALIZADO COM SUCESSO";
                    else
                        mens = "NAO FOI ATUALIZADO";
                }

                return mens;
            }
        }

        /// <summary>
        /// Checks id with idOK and returns an empty string when it fails. Otherwise it packs the
        /// encoded card data into a ParAjusAcum with MaxSeq 0, so that exAjAcumDir looks up the
        /// period itself. It then calls exAjAcumDir with an id built from getMD5 of getIDWeb. Only
        /// the first character of tipAut is used, and tipAut must not be empty.
        /// </summary>
        public string ajustAcumDir(string id, string tipAut, string cpfEnc,
                                  string nrCartEnc, string cnpjInstiEnc, ref IDbConnection conexao)
        {
            if (!Funcao.idOK(id))
                return "";
            else
            {
                comum.ParAjusAcum prmAjus = new comum.ParAjusAcum();
                prmAjus.TipAut = tipAut[0];
                prmAjus.CnpjEnc = cnpjInstiEnc;
                prmAjus.MaxSeq = 0;
                prmAjus.Compet = "";
                prmAjus.CpfEnc = cpfEnc;
                prmAjus.NrCartEnc = nrCartEnc;

                string ret = "";

                try
                {
                    ret = exAjAcumDir(Funcao.getMD5(comum.Funcoes.getIDWeb()), ref prmAjus, ref conexao);
                }
                catch (Exception erro)
                {
                    ret = "ERRO: " + erro.Message;
                }
                finally
                {
                    conexao.Close();
                }

                prmAjus = null;
                return ret;
            }
        }


        /// <summary>
        /// Inserts one boleto row and returns a status message. A nosNr of 0 or less is replaced by
        /// the bank's current highest NOSNR_BOLET plus one, or 1 when the bank has none, and the
        /// same number is used for SEUNR_BOLET. VLRPG_BOLET starts at 0, which getHtmRelBolet shows
        /// as unpaid. The connection is disposed in finally, so the caller's conn cannot be reused
        /// afterwards.
        /// </summary>
        public string geraBoleto(comum.ParBolet parBolet, int nosNr, ref IDbConnection conn)
        {
            string mens = "";
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                string sql = "";

                if (!(nosNr > 0))
                {
                    sql = "select max(NOSNR_BOLET) from BOLETO where BANCO_BOLET = '" + parBolet.Banco.ToString() + "'";

                    IDataReader dr = getDataReader(sql, ref conn);

                    if (dr.Read())
                        if (!dr[0].ToString().Trim().Equals(""))
                            int.TryParse(dr[0].ToString(), out nosNr);

                    dr.Close();

                    dr.Dispose();
                    dr = null;

                    nosNr++;
                }

                // Any comma in the value becomes a dot, so a decimal formatted the pt-BR way, like
                // "150,50", reaches the database as 150.50. Only the free-text note goes through
                // MySqlHelper.EscapeString. CNPJ_BOLET is written plain and CNPJE_BOLET encoded.
                sql = "insert into boleto (NOSNR_BOLET, BANCO_BOLET, SEUNR_BOLET, CNPJ_BOLET, VALOR_BOLET," +
                      "VENCI_BOLET, VLRPG_BOLET, DTEMI_BOLET, OBSBX_BOLET, GRUPO_BOLET, CNPJE_BOLET) values('" +
                      nosNr.ToString() + "', '" + parBolet.Banco.ToString() + "', '" + nosNr.ToString() + "', '" + parBolet.CnpjDec +
                      "', '" + parBolet.Valor.ToString().Replace(",", ".") + "', '" + parBolet.Vcto.ToString("yyyy-MM-dd") +
                      "', '0', '" + DateTime.Now.ToString("yyyy-MM-dd") + "', '" +
                      MySqlHelper.EscapeString(parBolet.Observac) + "', '" + parBolet.Grupo + "', '" + Funcao.getEncript(parBolet.CnpjDec) + "')";

                if (alterBD(comum.Funcoes.getIDWeb(), sql, ref conn))
                    mens = "TITULO INCLUIDO COM SUCESSO!!!";
                else
                    mens = "NAO HOUVE A INCLUSAO DO TITULO!!!";

            }
            catch (Exception erro)
            {
                mens = "ERRO ENCONTRADO: Erro ao utilizar a conexão com o BD: " + erro.Message;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            return mens;
        }
        #endregion
    }
}
