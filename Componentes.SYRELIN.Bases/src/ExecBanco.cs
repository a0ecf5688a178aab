/*
 * Wraps database work for a Conexao. It formats dates and numbers as SQL literals for the target
 * database, and it runs data-changing statements. Each execution call takes a new connection and
 * command from the Conexao, tidies the SQL text, runs it, and closes and disposes everything in
 * finally. The transactional variant wraps the statement in a ReadCommitted transaction. Failures
 * return false and are reported through auxMsgErro. Most members read objConexao, so the
 * two-argument constructor or the ObjConexao setter must run first.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace Componentes.SYRELIN.Bases
{
	/// <summary>
	/// Summary description for ExecBanco.
	/// </summary>
	public class ExecBanco
	{
		/// <summary>
		/// Set only by the constructor. The execution methods below ignore it and open their own
		/// connection through objConexao.getConexao().
		/// </summary>
		public IDbConnection Conn;
		Conexao objConexao;
		int usuarLog;
		int admLog;
		/// <summary>
		/// Starts true, so failures are shown and logged unless a caller turns this off.
		/// </summary>
		bool comMsgErro = true;
		
		public ExecBanco()
		{
		}
		/// <summary>
		/// Copies the logged user and admin codes from objConexao, which must not be null. The
		/// conexao argument is only read.
		/// </summary>
		public ExecBanco(Conexao objConexao,ref IDbConnection conexao)
		{
			Conn = conexao;
			this.objConexao = objConexao;
			usuarLog = this.objConexao.UsuarLog;
			admLog = this.objConexao.AdmLog;
		}

        /// <summary>
        /// A date equal to DateTime.MinValue counts as no date and yields an empty string, as does
        /// a database missing from the switch. The time of day is always dropped. Firebird gets
        /// dd.MM.yyyy, PostgreSQL and MySQL get yyyy-MM-dd, and Oracle gets dd/MM/yyyy.
        /// </summary>
        public string getFormDatSQL(DateTime data)
        {
            string data_String = ""; // nulo

            if (data.Date != DateTime.MinValue.Date)
            {
                switch (objConexao.BancoDados)
                {
                    case Conexao.Banco.Firebird: data_String = data.Date.ToString("dd.MM.yyyy"); break;
                    case Conexao.Banco.PostgreSql: data_String = data.Date.ToString("yyyy-MM-dd"); break;
                    case Conexao.Banco.MySQL: data_String = data.Date.ToString("yyyy-MM-dd"); break;
                    case Conexao.Banco.Oracle: data_String = data.Date.ToString("dd/MM/yyyy"); break;
                }
            }
            return data_String;
        }

        /// <summary>
        /// Same rules as above, but the caller picks the database, so objConexao is not needed.
        /// </summary>
        public string getFormDatSQL(Conexao.Banco bco, DateTime data)
        {
            string data_String = ""; // nulo

            if (data.Date != DateTime.MinValue.Date)
            {
                switch (bco)
                {
                    case Conexao.Banco.Firebird: data_String = data.Date.ToString("dd.MM.yyyy"); break;
                    case Conexao.Banco.PostgreSql: data_String = data.Date.ToString("yyyy-MM-dd"); break;
                    case Conexao.Banco.MySQL: data_String = data.Date.ToString("yyyy-MM-dd"); break;
                    case Conexao.Banco.Oracle: data_String = data.Date.ToString("dd/MM/yyyy"); break;
                }
            }
            return data_String;
        }
        
        /// <summary>
        /// For every database except Oracle, commas become dots, so a formatted "1,5" turns into
        /// "1.5".
        /// </summary>
        public string getFormNumSQL(string numero)
        {
            string numero_String = Funcao.fmtNum(numero);

            if (objConexao.BancoDados != Conexao.Banco.Oracle)
                numero_String = numero_String.Replace(",", ".");

            return numero_String;
        }
		
		public Conexao ObjConexao
		{
			get{ return objConexao; }
			set{ objConexao = value; }
		}
		public int AdmLog
		{
			get{ return admLog; }
			// Also writes through to objConexao so both hold the same value. objConexao must be
			// set.
			set
			{ 
				admLog = value; 
				objConexao.AdmLog = value;
			}
		}
		public int UsuarLog
		{
			get{ return usuarLog; }
			// Writes through to objConexao like AdmLog.
			set
			{ 
				usuarLog = value; 
				objConexao.UsuarLog = value;
			}
		}
	
		public bool ComMsgErro
		{
			get{ return comMsgErro; }
			set{ comMsgErro = value; }
		}

		public void consultBD()
		{

		}

		/// <summary>
		/// Plain, case-sensitive text replacement. For example, "where where x=1" becomes "where
		/// x=1" and "where and x=1" becomes "and x=1". Upper-case forms are left unchanged.
		/// </summary>
		private void auxAjusSQL(ref string sql)
		{
			sql = sql.Replace("where where","where");
			sql = sql.Replace("where and","and");
			sql = sql.Replace("and where","and");
		}

        private void auxMsgErro(Exception e, string sql)
		{
			// Statements containing ALTER_DIVER are neither shown nor logged. Errors that are not
			// violations show no dialog but are still logged.
			if (ComMsgErro)
			{
				string msg = e.Message.ToUpper();

                if (sql.IndexOf("ALTER_DIVER") == -1)
                {
                    if (msg.IndexOf("VIOLATION") >= 0)
                    {
                        // A violation that mentions neither FOREIGN nor PRIMARY keeps the
                        // upper-cased provider text, and that text is shown.
                        if (msg.IndexOf("FOREIGN") >= 0)
                            msg = "Violação de CHAVE EXTRANGEIRA. O Código utilizado\nnão existe na tabela correspondente!!!";
                        else if (msg.IndexOf("PRIMARY") >= 0)
                            msg = "Violação de CHAVE PRIMÁRIA. O Campo Chave já existe\ne não pode ser reaproveitado!!!";
                    }
                    else
                        msg = "";
                    if (!msg.Equals(""))
                        MessageBox.Show(msg, "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Funcao.mensErro("Erro na funcao alterBD. Instrucao: (" + sql + ")", "Instrucao: (" + sql + ") Mens.Interna: " + e.ToString());
                }
			}
		}

        /// <summary>
        /// Executa a Auteração (UPDATE, INSERT, DELETE) e retorna true se a execução foi com sucesso
        /// </summary>
        /// <param name="sql"> Instrução SQL </param>
		private bool auxAlterBD(string sql, ref string msgExecpt)
        {
			msgExecpt = "";
            bool result = false;
            // A DROP TABLE statement returns true even when no rows are reported, because only the
            // catch resets the result.
            if (sql.ToUpper().IndexOf("DROP TABLE") >= 0)
                result = true;

            /* INÍCIO - CONVERSÃO PARA POSTGRESQL */
            if (objConexao.BancoDados == Conexao.Banco.PostgreSql)
                if (sql.ToLower().StartsWith("update"))
                {
                    // Removes a table alias from an UPDATE. For example, "update t a set a.x = 1"
                    // becomes "update t set a.x = 1" and then "update t set x = 1". If the second
                    // word is already "set", nothing changes.
                    int pos_espaco = -1; string parte_sql = "";

                    pos_espaco = sql.IndexOf(" "); parte_sql = sql.Substring(pos_espaco + 1).Trim();
                    pos_espaco = parte_sql.IndexOf(" "); string result_update_nome_tab = parte_sql.Substring(pos_espaco + 1).Trim();

                    if (!result_update_nome_tab.ToLower().StartsWith("set"))
                    {
                        parte_sql = parte_sql.Substring(0, pos_espaco + 1).Trim();
                        // This runs outside the try. If the alias is not followed by a space,
                        // Substring throws to the caller.
                        pos_espaco = result_update_nome_tab.IndexOf(" "); result_update_nome_tab = result_update_nome_tab.Substring(0, pos_espaco).Trim();
                        sql = sql.Replace(parte_sql + " " + result_update_nome_tab, parte_sql).Replace(result_update_nome_tab + ".", "");
                    }
                }
            /* FIM - CONVERSÃO PARA POSTGRESQL */

            IDbCommand cmd = null;
            IDbConnection conn = this.objConexao.getConexao();
            try
            {
                this.auxAjusSQL(ref sql);
                cmd = this.objConexao.getCommand();
                cmd.Connection = conn;
                conn.Open();
                
                cmd.CommandText = sql;

                // Returns true only when at least one row is affected, so an UPDATE matching
                // nothing returns false.
                if (cmd.ExecuteNonQuery() > 0)
                    result = true;
            }
            catch (Exception ex)
            {
				msgExecpt = ex.Message;
                if (ComMsgErro)
					this.auxMsgErro(ex, sql);
                // The finally block still runs after this return, so the connection is closed on
                // both paths.
                return false;
            }
            finally
			{
                conn.Close();
                conn.Dispose();
                conn = null;
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
			}
            return result;
		}

        public bool alterBD(string sql)
        {
			// Runs the statement and discards the error text.
			string msgExecpt = "";
            return this.auxAlterBD(sql, ref msgExecpt);
        }

		public bool alterBD(string sql, ref string msgExecpt)
        {
            return this.auxAlterBD(sql, ref msgExecpt);
        }

		/// <summary>
		/// Unlike auxAlterBD, this skips the PostgreSQL rewrite and the DROP TABLE rule. It commits
		/// even when zero rows are affected, in which case it returns false.
		/// </summary>
		public bool alterBDTrans(string sql)
        {
            bool result = false;
            IDbCommand cmd = null;
            IDbConnection conn = this.objConexao.getConexao();
			IDbTransaction transacao = null;
            try
			{
                conn.Open();
				transacao = conn.BeginTransaction(IsolationLevel.ReadCommitted);

                this.auxAjusSQL(ref sql);
                cmd = this.objConexao.getCommand();
                cmd.Connection = conn;
				cmd.Transaction = transacao;
                cmd.CommandText = sql;

                if (cmd.ExecuteNonQuery() > 0)
                    result = true;
				transacao.Commit();
            }
            catch (Exception ex)
            {
				// transacao is still null when Open or BeginTransaction failed, so there is
				// nothing to roll back.
				if (transacao != null)
					transacao.Rollback();
				
				// auxMsgErro checks ComMsgErro itself.
				this.auxMsgErro(ex, sql);
                return false;
            }
            finally
			{
                conn.Close();
                conn.Dispose();
                conn = null;
				if (cmd != null)
				{
                cmd.Dispose();
                cmd = null;
				}
				if (transacao != null)
				{
				transacao.Dispose();
				transacao = null;
				}
			}
            return result;
		}
    }
}
