/*
 * Maps MOV_FUNCAO rows onto field objects. The constructor sets up the connection, alias and
 * title, and atualCampos gives every field its column name and label before listing them in
 * Campos. Consultar passes an extra condition to a Consulta built over this same object. Two
 * fields are flagged as primary key, so a row is identified only by both together.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Classe da tabela MOV_FUNCAO: funções exercidas por um vínculo ao longo do tempo (função, ato, período), chave matrícula + data inicial.
	/// </summary>
	public class MovFuncao : SYRELINClassBD
	{
		private StrSYRELINField codVincul = new StrSYRELINField("MOV_FUNCAO", "(15)");
		/// <summary>
		/// This is the second key part, so one vínculo can hold several rows, one per start date.
		/// </summary>
		private DateTimeSYRELINField dataInic = new DateTimeSYRELINField("MOV_FUNCAO");
		private IntSYRELINField codFuncao = new IntSYRELINField("MOV_FUNCAO");
		/// <summary>
		/// No key or Requerido flag is set on this field here.
		/// </summary>
		private DateTimeSYRELINField dataFim = new DateTimeSYRELINField("MOV_FUNCAO");
		private StrSYRELINField ato = new StrSYRELINField("MOV_FUNCAO", "(60)");
		private StrSYRELINField observ = new StrSYRELINField("MOV_FUNCAO", "(500)");

		public MovFuncao()
		{
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			StrApelid = "MF";
			StrTitul = "Movimentação de Funções";
			atualCampos();
		}

		private void atualCampos()
		{
			codVincul.NomField = "CODIG_VINCU";
			codVincul.isChavPrim = true;
			codVincul.ApelidField = "Matrícula";
			dataInic.NomField = "INICI_FUNCA";
			dataInic.isChavPrim = true;
			dataInic.ApelidField = "Data inicial";
			codFuncao.NomField = "FUNCA_SERVI";
			codFuncao.ApelidField = "Função";
			dataFim.NomField = "FINAL_FUNCA";
			dataFim.ApelidField = "Data final";
			ato.NomField = "ATO_FUNCA";
			ato.ApelidField = "Ato";
			observ.NomField = "OBSER_FUNCA";
			observ.ApelidField = "Observação";

			// Campos keeps these same instances in this order. A property setter that replaces a
			// field later does not update this array.
			Campos = new SYRELINField[] { codVincul, dataInic, codFuncao, dataFim, ato, observ };
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}

		public StrSYRELINField CodVincul { get { return codVincul; } set { codVincul = value; } }
		public DateTimeSYRELINField DataInic { get { return dataInic; } set { dataInic = value; } }
		public IntSYRELINField CodFuncao { get { return codFuncao; } set { codFuncao = value; } }
		public DateTimeSYRELINField DataFim { get { return dataFim; } set { dataFim = value; } }
		public StrSYRELINField Ato { get { return ato; } set { ato = value; } }
		public StrSYRELINField Observ { get { return observ; } set { observ = value; } }
	}
}
