/*
 * Maps the USUAR_SECRE link table for the SYRELIN base class. The constructor opens an ExecBanco
 * on the shared connection and sets the alias and title. It then calls atualCampos, which names
 * both integer columns, marks each as part of the primary key and publishes them in Campos.
 * Consultar hands the class to a Consulta together with an extra filter.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Classe da tabela USUAR_SECRE: unidades orçamentárias (SECRETARIA) liberadas a um usuário; as duas colunas formam a chave.
	/// </summary>
	public class UsuarSecre : SYRELINClassBD
	{
		private IntSYRELINField usuar = new IntSYRELINField("USUAR_SECRE");
		private IntSYRELINField secret = new IntSYRELINField("USUAR_SECRE");

		public UsuarSecre()
		{
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			StrApelid = "US";
			StrTitul = "Unidades Orçamentárias do Usuário";
			atualCampos();
		}

		private void atualCampos()
		{
			usuar.NomField = "CODIG_USUAR";
			usuar.isChavPrim = true;
			usuar.ApelidField = "Usuário";
			secret.NomField = "SECRE_USUAR";
			secret.isChavPrim = true;
			secret.ApelidField = "Unid. Orçamentária";

			// Campos holds the same field objects as usuar and secret, so a value set on them
			// through Usuar or Secret is the one the base class sees.
			Campos = new SYRELINField[] { usuar, secret };
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}

		public IntSYRELINField Usuar { get { return usuar; } set { usuar = value; } }
		public IntSYRELINField Secret { get { return secret; } set { secret = value; } }
	}
}
