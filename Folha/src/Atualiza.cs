/*
 * Maps the ATUALIZA table onto SYRELINClassBD. The constructor binds the connection and sets the
 * alias and title, then registers the four fields with their column names, ARQUI_ATUAL being the
 * primary key. Consultar runs the generic Consulta over those fields with an extra where clause.
 * The properties hand out the field objects themselves, not their values, so callers read and set
 * Value on them.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Classe da tabela ATUALIZA: arquivos guardados no banco (versão nova do sistema, modelos, bancos vazios) pelo nome; BINAR_ATUAL traz o conteúdo em ArqBinar.CodBinario.
	/// </summary>
	public class Atualiza : SYRELINClassBD
	{
		private StrSYRELINField nome = new StrSYRELINField("ATUALIZA", "(100)");
		private StrSYRELINField diretorio = new StrSYRELINField("ATUALIZA", "(200)");
		private StrSYRELINField tamanho = new StrSYRELINField("ATUALIZA", "(20)");
		private BinSYRELINField arqBinar = new BinSYRELINField("ATUALIZA");

		public Atualiza()
		{
			// infoBD.Conn is passed by reference, so ExecBanco works on that static variable
			// itself rather than on a copy of it.
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			StrApelid = "AT";
			StrTitul = "Arquivos de Atualização";
			atualCampos();
		}

		private void atualCampos()
		{
			nome.NomField = "ARQUI_ATUAL";
			nome.isChavPrim = true;
			nome.ApelidField = "Arquivo";
			diretorio.NomField = "DIRET_ATUAL";
			diretorio.ApelidField = "Diretório";
			tamanho.NomField = "TAMAN_ATUAL";
			tamanho.ApelidField = "Tamanho";
			arqBinar.NomField = "BINAR_ATUAL";
			arqBinar.ApelidField = "Conteúdo";

			// This array is the field list handed to the base class. A field object created above
			// but left out of it is not registered there.
			Campos = new SYRELINField[] { nome, diretorio, tamanho, arqBinar };
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}

		public StrSYRELINField Nome { get { return nome; } set { nome = value; } }
		public StrSYRELINField Diretorio { get { return diretorio; } set { diretorio = value; } }
		public StrSYRELINField Tamanho { get { return tamanho; } set { tamanho = value; } }
		public BinSYRELINField ArqBinar { get { return arqBinar; } set { arqBinar = value; } }
	}
}
