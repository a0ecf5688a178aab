/*
 * Models a budget unit row from SECRETARIA and adds lookups and a contract count on top of the
 * usual field mapping. The constructor wires the connection and calls atualCampos, which names the
 * sixteen columns and marks the required ones. The lookup methods fill this same instance from the
 * first matching row. The static getQtdContr counts contract vínculos for a UO and the UOs linked
 * to it, caching the grouped counts in a table the caller keeps.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Classe da tabela SECRETARIA: unidade orçamentária (UO), com a sua unidade gestora, unidade de
	/// controle e a classificação do orçamento (função, subfunção, programa e projeto/atividade).
	/// </summary>
	public class UnidOrcam : SYRELINClassBD
	{
		private IntSYRELINField chave = new IntSYRELINField("SECRETARIA");
		private StrSYRELINField nome = new StrSYRELINField("SECRETARIA", "(100)");
		private IntSYRELINField unidGest = new IntSYRELINField("SECRETARIA");
		private IntSYRELINField unidContr = new IntSYRELINField("SECRETARIA");
		private CharSYRELINField situac = new CharSYRELINField("SECRETARIA");
		private StrSYRELINField codUO = new StrSYRELINField("SECRETARIA", "(20)");
		private StrSYRELINField sigla = new StrSYRELINField("SECRETARIA", "(20)");
		private StrSYRELINField funcao = new StrSYRELINField("SECRETARIA", "(2)");
		private StrSYRELINField subFuncao = new StrSYRELINField("SECRETARIA", "(3)");
		private StrSYRELINField programa = new StrSYRELINField("SECRETARIA", "(4)");
		private StrSYRELINField projAtiv = new StrSYRELINField("SECRETARIA", "(10)");
		private IntSYRELINField lotacao = new IntSYRELINField("SECRETARIA");
		private CharSYRELINField catSiop = new CharSYRELINField("SECRETARIA");
		private CharSYRELINField fundeb = new CharSYRELINField("SECRETARIA");
		private IntSYRELINField uoVinc = new IntSYRELINField("SECRETARIA");
		private StrSYRELINField chavAnter = new StrSYRELINField("SECRETARIA", "(20)");

		public UnidOrcam()
		{
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			StrApelid = "SEC";
			StrTitul = "Unidades Orçamentárias";
			atualCampos();
		}

		private void atualCampos()
		{
			chave.NomField = "CODIG_SECRE";
			chave.isChavPrim = true;
			chave.ApelidField = "Código";
			nome.NomField = "DESCR_SECRE";
			// Descrição, unidade gestora and unidade de controle are the only fields this class
			// flags as Requerido.
			nome.Requerido = true;
			nome.ApelidField = "Descrição";
			unidGest.NomField = "GESTO_SECRE";
			unidGest.Requerido = true;
			unidGest.ApelidField = "Unid. Gestora";
			unidContr.NomField = "UNCON_SECRE";
			unidContr.Requerido = true;
			unidContr.ApelidField = "Unid. Controle";
			situac.NomField = "SITUA_SECRE";
			situac.ApelidField = "Situação";
			codUO.NomField = "ORGAO_SECRE";
			codUO.ApelidField = "Código da UO";
			sigla.NomField = "SIGLA_SECRE";
			sigla.ApelidField = "Sigla";
			funcao.NomField = "FUNCA_SECRE";
			funcao.ApelidField = "Função";
			subFuncao.NomField = "SUBFC_SECRE";
			subFuncao.ApelidField = "Subfunção";
			programa.NomField = "PROGR_SECRE";
			programa.ApelidField = "Programa";
			projAtiv.NomField = "PJATV_SECRE";
			projAtiv.ApelidField = "Projeto/Atividade";
			lotacao.NomField = "LOTAC_SECRE";
			lotacao.ApelidField = "Lotação";
			catSiop.NomField = "SIOPE_SECRE";
			catSiop.ApelidField = "Categoria SIOPE";
			fundeb.NomField = "FUNDE_SECRE";
			fundeb.ApelidField = "Fundeb?";
			uoVinc.NomField = "UOVIN_SECRE";
			uoVinc.ApelidField = "UO vinculada";
			// CHAVE_ANTER gets a column name but no label, unlike every other field.
			chavAnter.NomField = "CHAVE_ANTER";

			Campos = new SYRELINField[] { chave, nome, unidGest, unidContr, situac, codUO, sigla, funcao, subFuncao,
				programa, projAtiv, lotacao, catSiop, fundeb, uoVinc, chavAnter };
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}

		/// <summary>
		/// Carrega neste objeto a primeira UO que atende à condição (sobre a coluna dada); sem
		/// nenhuma, devolve null.
		/// </summary>
		private UnidOrcam getUOPorCpo(string nomCpo, string valor)
		{
			// The value is bound as @p0, but nomCpo is spliced into the SQL text, so it must stay
			// a column name; the callers here pass only DESCR_SECRE or ORGAO_SECRE. Ordering by
			// CODIG_SECRE makes the lowest code win when several rows match.
			DataTable tbl = utils.getTblParam("select * from SECRETARIA where " + nomCpo + " = @p0 order by CODIG_SECRE", valor);
			// When nothing matches, the fields keep whatever values they already had.
			if (tbl.Rows.Count == 0) return null;
			SYRELINClassBD obj = this;
			// setValueClassBD takes its target by ref, which is why this is copied to a local
			// first. The row's values land in this instance, which is also what the method
			// returns.
			Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref obj, tbl.Rows[0]);
			return this;
		}

		/// <summary>
		/// UO pela descrição.
		/// </summary>
		public UnidOrcam getUO(string descricao)
		{
			return getUOPorCpo("DESCR_SECRE", descricao);
		}

		/// <summary>
		/// UO pela descrição (a secretaria escolhida na lista).
		/// </summary>
		public UnidOrcam getSecret(string descricao)
		{
			// This delegates to getUO, so it also overwrites this instance and returns null when
			// nothing matches.
			return getUO(descricao);
		}

		/// <summary>
		/// UO pelo seu código de UO (ORGAO_SECRE).
		/// </summary>
		public UnidOrcam getUOByCodUO(string codUO)
		{
			return getUOPorCpo("ORGAO_SECRE", codUO);
		}

		/// <summary>
		/// Contratos (vínculos ativos de situação funcional de contrato, CODIG_RPMST 3) em uso na UO
		/// e nas UOs vinculadas a ela, mais qtdJaUsada (contratos já contados pelo chamador).
		/// wherAux é uma condição extra sobre SV. As contagens por UO ficam em tblContr (colunas
		/// CODIG_EMPRE, QTDE), lidas uma só vez.
		/// </summary>
		public static int getQtdContr(int codSecre, int qtdJaUsada, string wherAux, ref DataTable tblContr)
		{
			// The table is built only when the caller passes null. Later calls reuse it as is, so
			// a different wherAux on those calls has no effect.
			if (tblContr == null)
			{
				string sql = "select SV.CODIG_EMPRE, SEC.UOVIN_SECRE, count(SV.CODIG_VINCU) as QTDE from SERVI_VINCU SV " +
					"join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +
					"where SV.SITUA_SERVI <> '2' and ST.CODIG_RPMST = 3";
				if (wherAux != null && !wherAux.Trim().Equals("")) sql += " and " + wherAux;
				sql += " group by SV.CODIG_EMPRE, SEC.UOVIN_SECRE";
				DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
				// Copy gives a table independent of the DataSet, which is disposed right after.
				tblContr = ds.Tables[0].Copy();
				ds.Dispose();
			}
			int qtd = qtdJaUsada;
			foreach (DataRow dr in tblContr.Rows)
			{
				int qtdUO = 0;
				// A QTDE that fails to parse counts as 0.
				int.TryParse(dr["QTDE"].ToString(), out qtdUO);
				// Matches compare the text forms of the codes. A row counts if its UO is codSecre
				// or is linked to codSecre, and a row that matches both is added only once. A null
				// UOVIN_SECRE reads as empty and never matches, and links are followed one level
				// only. For example, codSecre 5 and qtdJaUsada 2 with rows (5, null, 3), (8, 5, 4)
				// and (9, 1, 6) give 2 + 3 + 4 = 9.
				if (dr["CODIG_EMPRE"].ToString().Equals(codSecre.ToString()) || dr["UOVIN_SECRE"].ToString().Equals(codSecre.ToString()))
					qtd += qtdUO;
			}
			return qtd;
		}

		public IntSYRELINField Chave { get { return chave; } set { chave = value; } }
		public StrSYRELINField Nome { get { return nome; } set { nome = value; } }
		public IntSYRELINField UnidGest { get { return unidGest; } set { unidGest = value; } }
		public IntSYRELINField UnidContr { get { return unidContr; } set { unidContr = value; } }
		public CharSYRELINField Situac { get { return situac; } set { situac = value; } }
		public StrSYRELINField CodUO { get { return codUO; } set { codUO = value; } }
		public StrSYRELINField Funcao { get { return funcao; } set { funcao = value; } }
		public StrSYRELINField SubFuncao { get { return subFuncao; } set { subFuncao = value; } }
		public StrSYRELINField Programa { get { return programa; } set { programa = value; } }
		public StrSYRELINField ProjAtiv { get { return projAtiv; } set { projAtiv = value; } }
		public CharSYRELINField CatSiop { get { return catSiop; } set { catSiop = value; } }
		public StrSYRELINField Sigla { get { return sigla; } set { sigla = value; } }
		public IntSYRELINField Lotacao { get { return lotacao; } set { lotacao = value; } }
		public CharSYRELINField Fundeb { get { return fundeb; } set { fundeb = value; } }
		public IntSYRELINField UoVinc { get { return uoVinc; } set { uoVinc = value; } }
		public StrSYRELINField ChavAnter { get { return chavAnter; } set { chavAnter = value; } }
	}
}
