/*
 * Maps the CBO table in the same pattern as the other table classes. The constructor wires the
 * connection, alias and title. atualCampos names the code and description columns, with CODIG_CBO
 * as primary key. Consultar passes an extra where clause to the generic Consulta, and the
 * properties expose the field objects.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Classe da tabela CBO: Classificação Brasileira de Ocupações (CARGO.CBO_CARGO aponta para CODIG_CBO).
	/// </summary>
	public class Cbo : SYRELINClassBD
	{
		private IntSYRELINField chave = new IntSYRELINField("CBO");
		private StrSYRELINField nome = new StrSYRELINField("CBO", "(150)");

		public Cbo()
		{
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			StrApelid = "CB";
			StrTitul = "CBO";
			atualCampos();
		}

		private void atualCampos()
		{
			chave.NomField = "CODIG_CBO";
			chave.isChavPrim = true;
			chave.ApelidField = "Código";
			nome.NomField = "DESCR_CBO";
			nome.ApelidField = "Descrição";

			Campos = new SYRELINField[] { chave, nome };
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}

		public IntSYRELINField Chave { get { return chave; } set { chave = value; } }
		public StrSYRELINField Nome { get { return nome; } set { nome = value; } }
	}
}
