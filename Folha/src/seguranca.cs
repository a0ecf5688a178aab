/*
 * Declares database record classes built on SYRELINClassBD for user events, user sectors,
 * vouchers, banks, change logs, users, per-user query settings and minimum wage values. Each
 * constructor creates an ExecBanco on the shared infoBD connection and then calls atualCampos,
 * which names each typed field's column, flags the key columns and stores the fields in Campos.
 * Most Consultar overrides hand the object to Consulta. Static and instance helpers read user
 * events and sectors, decide sector access by level, and fill the bank and minimum wage tables
 * from web data.
 */
using System;
using System.Collections;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha {
    
	/// <summary>
	/// One row per user and event pair; the two columns together form the key.
	/// </summary>
	public class UsuarEvent : SYRELINClassBD {

		/// <summary>
		/// Both fields only receive the table name here; their column names and key flags are set
		/// later in atualCampos.
		/// </summary>
		private IntSYRELINField usuar = new IntSYRELINField("USUAR_EVENT"), codEvent = new IntSYRELINField("USUAR_EVENT");

		/// <summary>
		/// atualCampos runs after ExecBco is set, so the object is fully set up when the
		/// constructor returns.
		/// </summary>
		public UsuarEvent() {
			this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			atualCampos();
		}
		
		private void atualCampos() {
			usuar.NomField = "CODIG_USUAR"; usuar.isChavPrim = true;
			codEvent.NomField = "EVENT_USUAR"; codEvent.isChavPrim = true;
			this.Campos = new SYRELINField[] {usuar, codEvent};
		}

		public override void Consultar(string wherAux) {
			Consulta consul = new Consulta(this);
			consul.getConsulta(); consul = null;
		}

		/// <summary>
		/// Builds a comma-separated list of the event codes linked to a user, for example rows 3, 7
		/// and 12 give "3,7,12"; a user with no rows gives "".
		/// </summary>
		public static string getEventUsuar(string codUsuar) {
			string ret = "";
			try {
				// Single quotes are doubled and a null code is treated as empty before being
				// placed in the SQL text; ordering by event makes the list ascending.
				DataSet ds = infoBD.ObjConexao.getDataSet("select EVENT_USUAR from USUAR_EVENT where CODIG_USUAR = '" + (codUsuar ?? "").Replace("'", "''") + "' order by EVENT_USUAR", ref infoBD.Conn);
				foreach (DataRow row in ds.Tables[0].Rows) ret += row[0].ToString() + ",";
				ds.Dispose(); ds = null;
				// Drops the trailing comma left by the loop, and only when at least one code was
				// appended.
				if (!ret.Equals("")) ret = ret.Remove(ret.Length-1);
			} catch (Exception) { }
			return ret;
		}

		public IntSYRELINField Usuar {
			get {
				return usuar;
			}
			set {
				usuar = value;
			}
		}

		public IntSYRELINField CodEvent {
			get {
				return codEvent;
			}
			set {
				codEvent = value;
			}
		}
	}

    /// <summary>
    /// One row per user and sector pair; both columns are part of the key.
    /// </summary>
    public class UsuarSetor : SYRELINClassBD {
		
		private IntSYRELINField usuar = new IntSYRELINField("USUAR_SETOR"), setor = new IntSYRELINField("USUAR_SETOR");

		public UsuarSetor() {
			this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			atualCampos();
		}
		
		private void atualCampos() {
			usuar.NomField = "CODIG_USUAR"; usuar.isChavPrim = true;
			setor.NomField = "SETOR_USUAR"; setor.isChavPrim = true;
			this.Campos = new SYRELINField[] {usuar, setor};
		}

		public override void Consultar(string wherAux) {
			Consulta consul = new Consulta(this);
			consul.getConsulta(); consul = null;
		}
		
		/// <summary>
		/// Reads the sectors of the user currently held in usuar.Value, so Usuar must be set before
		/// the call.
		/// </summary>
		public int[] getSetorUsuar(ref bool tavaVazio) {
			tavaVazio = false;
			ArrayList tela = new ArrayList();
			DataSet ds = infoBD.ObjConexao.getDataSet("select SETOR_USUAR from USUAR_SETOR where CODIG_USUAR = '" + usuar.Value.ToString() + "' order by SETOR_USUAR", ref infoBD.Conn);
			foreach (DataRow linha in ds.Tables[0].Rows) tela.Add(comum.Funcoes.StrToInt(linha[0].ToString()));
			ds.Dispose(); ds = null;
			// With no sector rows the user gets every code from SETOR instead, and tavaVazio tells
			// the caller this fallback was used; these codes come back in no set order.
			if (tela.Count == 0) {
				tavaVazio = true;
				ds = infoBD.ObjConexao.getDataSet("select CODIG_SETOR from SETOR", ref infoBD.Conn);
					foreach (DataRow linha in ds.Tables[0].Rows) tela.Add(comum.Funcoes.StrToInt(linha[0].ToString()));
				ds.Dispose(); ds = null;
			}
			// The ArrayList of boxed ints is copied into a plain int array for the caller.
			int[] ret = new int[tela.Count];
			tela.CopyTo(ret); tela.Clear(); tela = null;
			return ret;
		}
		
		/// <summary>
		/// Grants access when the level is 6 or higher, or when the current sector appears in the
		/// user's sector list.
		/// </summary>
		public static bool temAcesso(int setorAtual, int[] setoresUsuar, int nivel) {
			bool ret = false;
			// Example: level 3 with sectors {2, 4} gets true for sector 4 and false for sector 5;
			// level 7 gets true for any sector, even with an empty list.
			if (nivel < 6) {
				foreach (int i in setoresUsuar)
					if (i == setorAtual) {
						ret = true; break;
					}
			}
			else ret = true;
			return ret;
		}

		public IntSYRELINField Usuar {
			get {
				return usuar;
			}
			set {
				usuar = value;
			}
		}

		public IntSYRELINField Setor {
			get {
				return setor;
			}
			set {
				setor = value;
			}
		}
		
    }

	/// <summary>
	/// Voucher record keyed by CODIG_VALE alone; the bond code, supplier code, dates, amount and
	/// status are plain columns.
	/// </summary>
	public class Vale : SYRELINClassBD {
		
		private IntSYRELINField chave = new IntSYRELINField("VALE"), chavConv = new IntSYRELINField("VALE");
		private StrSYRELINField codVinc = new StrSYRELINField("VALE", "(15)");
		private DateTimeSYRELINField data = new DateTimeSYRELINField("VALE"), datBaixa = new DateTimeSYRELINField("VALE");
		private DoubSYRELINField valor = new DoubSYRELINField("VALE");
		private CharSYRELINField situacao = new CharSYRELINField("VALE");

		public Vale() {
			this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			atualCampos();
		}
		
		private void atualCampos() {
			chave.NomField = "CODIG_VALE"; chave.isChavPrim = true;
			codVinc.NomField = "CODIG_VINCU";
			chavConv.NomField = "CODIG_FORNE";
			data.NomField = "DATAS_VALE";
			valor.NomField = "VALOR_VALE";
			situacao.NomField = "BAIXA_VALE";
			datBaixa.NomField = "DATAS_BAIXA";
			SYRELINField[] camp = { chave, 
								codVinc, 
								chavConv, 
								data, 
								valor, 
								situacao, 
								datBaixa};
			this.Campos = camp;
		}

		public override void Consultar(string wherAux) {
			Consulta consul = new Consulta(this);
			consul.getConsulta(); consul = null;
		}
		
		public IntSYRELINField Chave {
			get {
				return chave;
			}
			set {
				chave = value;
			}
		}

		public StrSYRELINField CodVinc {
			get {
				return codVinc;
			}
			set {
				codVinc = value;
			}
		}

		public IntSYRELINField ChavConv {
			get {
				return chavConv;
			}
			set {
				chavConv = value;
			}
		}

		public DateTimeSYRELINField Data {
			get {
				return data;
			}
			set {
				data = value;
			}
		}

		public DoubSYRELINField Valor {
			get {
				return valor;
			}
			set {
				valor = value;
			}
		}

		public CharSYRELINField Situacao {
			get {
				return situacao;
			}
			set {
				situacao = value;
			}
		}

		public DateTimeSYRELINField DatBaixa {
			get {
				return datBaixa;
			}
			set {
				datBaixa = value;
			}
		}

	}

    /// <summary>
    /// Bank record keyed by CODIG_BANCO, with a description of up to 80 characters and a
    /// two-character version column.
    /// </summary>
    public class Banco : SYRELINClassBD {
		
		private IntSYRELINField chave = new IntSYRELINField("BANCO");
		private StrSYRELINField nome = new StrSYRELINField("BANCO", "(80)"), versao = new StrSYRELINField("BANCO", "(2)");

		public Banco() {
			this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			atualCampos();
		}
		
		private void atualCampos() {
			chave.NomField = "CODIG_BANCO"; chave.isChavPrim = true;
			nome.NomField = "DESCR_BANCO";
			versao.NomField = "VERSA_BANCO";
			SYRELINField[] camp = { chave, 
								nome,
								versao };
			this.Campos = camp;
		}

		/// <summary>
		/// Before opening the query, loads banks from the web list when the stored version is older
		/// than versaoAtual.
		/// </summary>
		public override void Consultar(string wherAux) {
			int versao = 0, versaoAtual = 1;
			// The version is kept on the row whose code is '1'; when that row is missing, versao
			// stays 0 and the load runs.
			DataSet ds = infoBD.ObjConexao.getDataSet("select VERSA_BANCO from BANCO where CODIG_BANCO = '1'", ref infoBD.Conn);
			if (ds.Tables[0].Rows.Count > 0)
				versao = comum.Funcoes.StrToInt(ds.Tables[0].Rows[0][0].ToString());
			if (versao < versaoAtual) {
				DataTable dt = ESocial.getTblEnvWeb("bancos.csv");
				if (dt.Rows.Count > 0) {
					utils.inicParada("Aguarde, atualizando os bancos...");
					bool altVersao = false, erro = false;
					foreach (DataRow dtw in dt.Rows) {
						// Called on each row with the row count, presumably to advance the wait
						// screen opened by inicParada.
						utils.cancParada(dt.Rows.Count, false);
						Banco banc = new Banco();
						banc.chave.Value = dtw["CODIGO"].ToString();
						// A fresh Banco is used per row; only codes for which setVlrObjChave
						// returns false are inserted, so existing banks keep their stored names.
						if (!banc.setVlrObjChave()) {
							string ret = "";
							// The name is upper-cased, stripped of accents and cut to 80
							// characters to fit DESCR_BANCO.
							string nomeBanco = Funcao.RemoveAcento(dtw["DESCRICAO"].ToString().ToUpper()); if (nomeBanco.Length > 80) nomeBanco = nomeBanco.Substring(0, 80);
							banc.chave.Value = dtw["CODIGO"].ToString(); banc.nome.Value = nomeBanco;
							banc.ExecBco.alterBD(banc.montSQLInsercObj(banc, ref altVersao), ref ret);
							// A non-empty message from alterBD marks the load as failed.
							if (!ret.Equals("")) erro = true;
						}
						banc = null;
					}
					utils.finalParada();
					// The version is raised only when no insert failed, so a run with errors
					// repeats on the next Consultar.
					if (!erro) base.ExecBco.alterBD("update BANCO set VERSA_BANCO = '" + versaoAtual.ToString() + "' where CODIG_BANCO = '1'");
				}
				dt.Dispose();
			}
			ds.Dispose();
		
			// The query opens whether or not the update ran.
			Consulta consul = new Consulta(this);
			consul.getConsulta(); consul = null;
		}

		public IntSYRELINField Chave {
			get {
				return chave;
			}
			set {
				chave = value;
			}
		}

		public StrSYRELINField Nome {
			get {
				return nome;
			}
			set {
				nome = value;
			}
		}

    }

	/// <summary>
	/// Change-log record whose key is the change code together with the table name.
	/// </summary>
	public class AlterDivers : SYRELINClassBD {
		
		private IntSYRELINField chave = new IntSYRELINField("ALTER_DIVER");
		private StrSYRELINField tabela = new StrSYRELINField("ALTER_DIVER", "(30)");
		private StrSYRELINField chavsAlt = new StrSYRELINField("ALTER_DIVER", "(30)");
		private StrSYRELINField campo = new StrSYRELINField("ALTER_DIVER", "(20)");
		private DateTimeSYRELINField data = new DateTimeSYRELINField("ALTER_DIVER");
		private StrSYRELINField hora = new StrSYRELINField("ALTER_DIVER", "(8)");
		private StrSYRELINField vlrAnter = new StrSYRELINField("ALTER_DIVER", "(100)");
		private StrSYRELINField usuarLog = new StrSYRELINField("ALTER_DIVER", "(30)");
		private StrSYRELINField admLog = new StrSYRELINField("ALTER_DIVER", "(30)");

		/// <summary>
		/// Writes to the separate log connection when one is open, and otherwise to the main
		/// connection.
		/// </summary>
		public AlterDivers() {
			if (infoBD.ConnLog == null)
				this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			else this.ExecBco = new ExecBanco(infoBD.ObjConeLog, ref infoBD.ConnLog);
			atualCampos();
		}
		
		private void atualCampos() {
			chave.NomField = "CODIG_ALTER"; chave.isChavPrim = true;
			tabela.NomField = "TABEL_ALTER"; tabela.isChavPrim = true;
			chavsAlt.NomField = "CHVS_ALTER";
			campo.NomField = "CAMPO_ALTER";
			data.NomField = "DATA_ALTER";
			hora.NomField = "HORA_ALTER";
			vlrAnter.NomField = "VLANT_ALTER";
			usuarLog.NomField = "USUAR_ALTER";
			admLog.NomField = "ADM_AUTOR";
			SYRELINField[] camp = { chave, tabela, chavsAlt, campo, data, hora, vlrAnter, usuarLog, admLog};
			this.Campos = camp;
		}

		public override void Consultar(string wherAux) {
		}
		
		public IntSYRELINField Chave {
			get {
				return chave;
			}
			set {
				chave = value;
			}
		}

		public StrSYRELINField Tabela {
			get {
				return tabela;
			}
			set {
				tabela = value;
			}
		}

		public StrSYRELINField ChavsAlt {
			get {
				return chavsAlt;
			}
			set {
				chavsAlt = value;
			}
		}

		public StrSYRELINField Campo {
			get {
				return campo;
			}
			set {
				campo = value;
			}
		}

		public DateTimeSYRELINField Data {
			get {
				return data;
			}
			set {
				data = value;
			}
		}
		
		public StrSYRELINField Hora {
			get {
				return hora;
			}
			set {
				hora = value;
			}
		}

		public StrSYRELINField VlrAnter {
			get {
				return vlrAnter;
			}
			set {
				vlrAnter = value;
			}
		}

		public StrSYRELINField UsuarLog {
			get {
				return usuarLog;
			}
			set {
				usuarLog = value;
			}
		}

		public StrSYRELINField AdmLog {
			get {
				return admLog;
			}
			set {
				admLog = value;
			}
		}

	}

    /// <summary>
    /// User record keyed by CODIG_USUAR; name, password, level, active flag and lock flag are all
    /// kept as 60-character strings.
    /// </summary>
    public class Usuario : SYRELINClassBD {
		
		private IntSYRELINField chave = new IntSYRELINField("USUARIO");
		private StrSYRELINField nome = new StrSYRELINField("USUARIO", "(60)");
		private StrSYRELINField senha = new StrSYRELINField("USUARIO", "(60)");
		private StrSYRELINField nivel = new StrSYRELINField("USUARIO", "(60)");
		private StrSYRELINField ativo = new StrSYRELINField("USUARIO", "(60)");
		private StrSYRELINField bloqAlter = new StrSYRELINField("USUARIO", "(60)");
		private IntSYRELINField chavFiltro = new IntSYRELINField("USUARIO");
        private StrSYRELINField codVincul = new StrSYRELINField("USUARIO", "(15)");

		public Usuario() {
			this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			atualCampos();
		}
		
		private void atualCampos() {
			chave.NomField = "CODIG_USUAR"; chave.isChavPrim = true;
			nome.NomField = "NOMES_USUAR";
			senha.NomField = "SENHA_USUAR";
			nivel.NomField = "NIVEL_USUAR";
			ativo.NomField = "ATIVO_USUAR";
			bloqAlter.NomField = "BLOQU_ALTER";
			chavFiltro.NomField = "FILTR_USUAR";
            codVincul.NomField = "CODIG_VINCU";
			SYRELINField[] camp = { chave, 
								nome,
								senha,
								nivel,
								ativo,
								bloqAlter,
								chavFiltro,
                                codVincul};
			this.Campos = camp;
		}

		public override void Consultar(string wherAux) {
			Consulta consul = new Consulta(this);
			consul.getConsulta(); consul = null;
		}

		/// <summary>
		/// Looks up a user by an exact match on NOMES_USUAR, with quotes doubled, and loads the
		/// first matching row into this same instance.
		/// </summary>
		public Usuario getUsuar(string descrUsuarEncr) {
			Usuario ret = null;
			SYRELINClassBD objtmp = this;
			string sql = "select * from USUARIO where NOMES_USUAR = '" + (descrUsuarEncr ?? "").Replace("'", "''") + "'";
			DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
			// Returns null when nothing matches or the first column of the first row is empty;
			// otherwise the returned object is this, so the caller's instance now holds that
			// user's values.
			if (ds.Tables[0].Rows.Count > 0)
				if (!ds.Tables[0].Rows[0][0].ToString().Equals("")) {
					Funcao.setValueClassBD(ref objtmp, ds.Tables[0].Rows[0]);
					ret = (Usuario)objtmp;
				}
			ds.Dispose(); ds = null;
			return ret;
		}

		public IntSYRELINField Chave {
			get {
				return chave;
			}
			set {
				chave = value;
			}
		}

		public StrSYRELINField Nome {
			get {
				return nome;
			}
			set {
				nome = value;
			}
		}

		public StrSYRELINField Senha {
			get {
				return senha;
			}
			set {
				senha = value;
			}
		}

		public StrSYRELINField Nivel {
			get {
				return nivel;
			}
			set {
				nivel = value;
			}
		}

		public StrSYRELINField Ativo {
			get {
				return ativo;
			}
			set {
				ativo = value;
			}
		}
		
		public StrSYRELINField BloqAlter {
			get {
				return bloqAlter;
			}
			set {
				bloqAlter = value;
			}
		}
		
		public IntSYRELINField ChavFiltro {
			get {
				return chavFiltro;
			}
			set {
				chavFiltro = value;
			}
		}

        public StrSYRELINField CodVincul {
            get {
                return codVincul;
            }
            set {
                codVincul = value;
            }
        }
    }

	/// <summary>
	/// Per-user query setting keyed by user and table, storing an index value for that pair.
	/// </summary>
	public class ConfConsul : SYRELINClassBD {
		
		private IntSYRELINField chavUsuar = new IntSYRELINField("CONF_CONSULTA");
		private StrSYRELINField tabela = new StrSYRELINField("CONF_CONSULTA", "(30)");
		private IntSYRELINField index = new IntSYRELINField("CONF_CONSULTA");

		public ConfConsul() {
			this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			atualCampos();
		}
		
		private void atualCampos() {
			chavUsuar.NomField = "USUAR_CONFI"; chavUsuar.isChavPrim = true;
			tabela.NomField = "TABEL_CONFI"; tabela.isChavPrim = true;
			index.NomField = "INDEX_CONFI";
			SYRELINField[] camp = { chavUsuar, tabela, index };
			this.Campos = camp;
		}

		public override void Consultar(string wherAux) {
		}
		
		public IntSYRELINField ChavUsuar {
			get {
				return chavUsuar;
			}
			set {
				chavUsuar = value;
			}
		}

		public StrSYRELINField Tabela {
			get {
				return tabela;
			}
			set {
				tabela = value;
			}
		}

		public IntSYRELINField Index {
			get {
				return index;
			}
			set {
				index = value;
			}
		}

    }
	
	/// <summary>
	/// Minimum wage table keyed by the start date from which each value applies.
	/// </summary>
	public class SalMinimo : SYRELINClassBD {
		
		private DateTimeSYRELINField inicio = new DateTimeSYRELINField("SAL_MINIMO");
		private DoubSYRELINField valor = new DoubSYRELINField("SAL_MINIMO");

		public SalMinimo() {
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			atualCampos();
		}
		
		private void atualCampos() {
			inicio.NomField = "INICI_SALMI"; inicio.isChavPrim = true;
			valor.NomField = "VALOR_SALMI";
			SYRELINField[] camp = { inicio, valor };
			Campos = camp;
		}

		public override void Consultar(string wherAux) {
		}
		
		public DateTimeSYRELINField Inicio {
			get {
				return inicio;
			}
			set {
				inicio = value;
			}
		}

		public DoubSYRELINField Valor {
			get {
				return valor;
			}
			set {
				valor = value;
			}
		}

		#region métodos próprios da classe
		/// <summary>
		/// Returns the value in force on the given date: rows starting on or before it are sorted
		/// newest first, so row 0 is the current one.
		/// </summary>
		public double getSalMinino(DateTime data) {
			double ret = 0;
			// The memory key carries the date as ddMMyyyy, so each distinct day gets its own
			// entry.
			DataSet ds = utils.getDsBdOuMemor("", "1", "SAL_MINIMO" + data.ToString("ddMMyyyy"), "select VALOR_SALMI from SAL_MINIMO where INICI_SALMI <= '" + ExecBco.getFormDatSQL(data) + "' order by INICI_SALMI desc", ExecBco);
			if (ds.Tables[0].Rows.Count > 0)
				if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
					double.TryParse(ds.Tables[0].Rows[0][0].ToString(), out ret);
			ds.Dispose(); ds = null;
			return ret;
		}

		/// <summary>
		/// Syncs the local table with a web list and returns true once the list was parsed and
		/// applied.
		/// </summary>
		public static bool attTblWEB(string EstrutXML, bool comMsg) {
			if (comMsg) utils.inicParada("AGUARDE, verificando o Salário Mínimo...");
			cf3.cf3 serv = (cf3.cf3)utils.getServCF(true, "cf3");
			DataSet dsTmp = null;
			string sqlControle = "select * from SAL_MINIMO";
			try {
				// A non-blank EstrutXML is used as given; a blank one is fetched from the cf3
				// service with a zipped ID and SQL, then unzipped.
				if (EstrutXML.Trim().Equals("")) {
					byte[] ret = serv.getDSXML3(comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(utils.getIDWeb(DateTime.Now, 0))),
					comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(sqlControle)), true);
					EstrutXML = comum.Funcoes.ByteArrToStr(ret);
					EstrutXML = comum.Funcoes.getUnZIP2(EstrutXML);
			}
			} catch {
				// A service failure closes the wait screen and, when comMsg is set, shows a
				// message; EstrutXML then stays blank, no data is applied and false is returned.
				utils.finalParada();
				if (comMsg) System.Windows.Forms.MessageBox.Show("Erro ao tentar acessar o Servidor WEB!!!");
				dsTmp = null;
			}
			finally {
				// The service is disposed whether or not the call succeeded.
				serv.Dispose(); serv = null;
			}
				// The XML text is turned into bytes with the system default encoding and read into
				// a DataSet.
				if (!EstrutXML.Equals("")) {
				System.IO.MemoryStream mBinario = new System.IO.MemoryStream( System.Text.Encoding.Default.GetBytes(EstrutXML));
				dsTmp = new DataSet();
				dsTmp.ReadXml(mBinario);
				mBinario.Dispose(); mBinario = null;
			}
			bool ret2 = false;
			if (dsTmp != null) {
				foreach (DataRow row in dsTmp.Tables[0].Rows) {
					SYRELINClassBD obj = new SalMinimo();
					Funcao.setValueClassBD(ref obj, row);
					// A start date already stored is updated from a freshly filled object, so
					// alterar works from the downloaded values regardless of what setVlrObjChave
					// left in the first object; other dates are inserted.
					if (obj.setVlrObjChave()) { // update
						obj = new SalMinimo();
						Funcao.setValueClassBD(ref obj, row);
						obj.alterar();
					} else obj.inserir(); // inserir novo registro
				}
					// True is set once the download is applied, regardless of how each insert,
					// update or delete turned out.
					ret2 = true;
					sqlControle = "select * from SAL_MINIMO";
					DataSet dsIncons = infoBD.ObjConexao.getDataSet(sqlControle, ref infoBD.Conn);
					// Second pass: local start dates absent from the download are deleted, leaving
					// the table a copy of the web list. Dates are matched as dates: the web's XML
					// carries them typed, a TabelasAuxiliares.xml file as text.
					foreach (DataRow row in dsIncons.Tables[0].Rows) {
						DataRow[] rows = Array.FindAll(dsTmp.Tables[0].Select(), r => comum.Funcoes.StrToDate(r["INICI_SALMI"].ToString()) == comum.Funcoes.StrToDate(row["INICI_SALMI"].ToString()));
						if (rows.Length == 0) { // verificar se sumiu da web, caso sim excluir, tb no caso do servidor está FORA
							SYRELINClassBD obj = new SalMinimo();
							Funcao.setValueClassBD(ref obj, row);
							if (obj.setVlrObjChave())
								obj.excluir();
						}
					}
					dsIncons.Dispose(); dsIncons = null;
				dsTmp.Dispose(); dsTmp = null;
				}
			// Closes the wait screen on every path, including when comMsg was false and none was
			// opened.
			utils.finalParada();
			return ret2;
		}
		#endregion
    }
}
