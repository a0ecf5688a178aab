/*
 * Maps the ESPECIALIDADE table onto an SYRELINClassBD: the constructor wires the shared
 * connection, sets the alias and title, then atualCampos gives each field its column and label and
 * publishes them in Campos, which Consultar hands to Consulta.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Classe da tabela ESPECIALIDADE: graduações/especialidades dos funcionários, com a categoria SIOPE.
	/// </summary>
	public class Especialidade : SYRELINClassBD
	{
		private IntSYRELINField chave = new IntSYRELINField("ESPECIALIDADE");
		private StrSYRELINField nome = new StrSYRELINField("ESPECIALIDADE", "(60)");
		private IntSYRELINField chavSiope = new IntSYRELINField("ESPECIALIDADE");

		public Especialidade()
		{
			// ExecBco is built from the shared infoBD connection objects, with infoBD.Conn passed
			// by ref, so every instance works on the same connection.
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			StrApelid = "E";
			StrTitul = "Graduações/Especialidades";
			atualCampos();
		}

		private void atualCampos()
		{
			chave.NomField = "CODIG_ESPEC";
			chave.isChavPrim = true;
			chave.ApelidField = "Código";
			nome.NomField = "DESCR_ESPEC";
			nome.ApelidField = "Descrição";
			chavSiope.NomField = "SIOPE_ESPEC";
			chavSiope.ApelidField = "Categoria SIOPE";

			// Campos holds these exact instances, so replacing one later through a property setter
			// leaves Campos on the old object.
			Campos = new SYRELINField[] { chave, nome, chavSiope };
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}

		public IntSYRELINField Chave { get { return chave; } set { chave = value; } }
		public StrSYRELINField Nome { get { return nome; } set { nome = value; } }
		public IntSYRELINField ChavSiope { get { return chavSiope; } set { chavSiope = value; } }
	}
}
