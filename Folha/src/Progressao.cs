/*
 * Describes the PROGRESSAO table for the SYRELIN base. The constructor creates the shared
 * connection wrapper and sets alias "P" and the title. atualCampos then names the columns, marks
 * the key and collects the fields in Campos. Consultar runs a Consulta over this object with the
 * given extra condition.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Classe da tabela PROGRESSAO: tabela progressiva (os percentuais por anos ficam em ITENS_PROGR). COMPO_PROGR "2" soma os percentuais e aplica uma vez.
	/// </summary>
	public class Progressao : SYRELINClassBD
	{
		private IntSYRELINField chave = new IntSYRELINField("PROGRESSAO");
		private StrSYRELINField nome = new StrSYRELINField("PROGRESSAO", "(40)");
		private StrSYRELINField sigla = new StrSYRELINField("PROGRESSAO", "(10)");
		private StrSYRELINField sigla2 = new StrSYRELINField("PROGRESSAO", "(10)");
		/// <summary>
		/// This single-character field is read from COMPO_PROGR, and nothing in this class
		/// interprets its value.
		/// </summary>
		private CharSYRELINField composta = new CharSYRELINField("PROGRESSAO");

		public Progressao()
		{
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			StrApelid = "P";
			StrTitul = "Tabelas Progressivas";
			atualCampos();
		}

		private void atualCampos()
		{
			chave.NomField = "CHAVE_PROGR";
			chave.isChavPrim = true;
			chave.ApelidField = "Código";
			// The descriptive text lives in NIVEL_PROGR, not in a DESCR column, even though its
			// label is Descrição.
			nome.NomField = "NIVEL_PROGR";
			nome.ApelidField = "Descrição";
			sigla.NomField = "SIGLA_PROGR";
			sigla.ApelidField = "Sigla";
			// This is the second sigla column, labelled as complementary, and it uses the same
			// size text as sigla.
			sigla2.NomField = "SIGL2_PROGR";
			sigla2.ApelidField = "Sigla complementar";
			composta.NomField = "COMPO_PROGR";
			composta.ApelidField = "Composta?";

			Campos = new SYRELINField[] { chave, nome, sigla, sigla2, composta };
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}

		public IntSYRELINField Chave { get { return chave; } set { chave = value; } }
		public StrSYRELINField Nome { get { return nome; } set { nome = value; } }
		public StrSYRELINField Sigla { get { return sigla; } set { sigla = value; } }
		public StrSYRELINField Sigla2 { get { return sigla2; } set { sigla2 = value; } }
		public CharSYRELINField Composta { get { return composta; } set { composta = value; } }
	}
}
