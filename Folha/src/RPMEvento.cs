/*
 * Binds RPM_EVENTO columns to typed fields. The constructor prepares the connection wrapper, alias
 * "RPM" and title, and atualCampos maps each field to its column and label and fills Campos.
 * Consultar lets Consulta query this object with an extra condition.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Classe da tabela RPM_EVENTO: eventos vinculados do sistema (TIPO_EVENTO.EVVIN_TIPEV aponta para CODIG_RPMEV), com a fórmula padrão.
	/// </summary>
	public class RPMEvento : SYRELINClassBD
	{
		private IntSYRELINField chave = new IntSYRELINField("RPM_EVENTO");
		private StrSYRELINField nome = new StrSYRELINField("RPM_EVENTO", "(60)");
		/// <summary>
		/// This is a single character. Its label names V and D as the accepted values, but nothing
		/// in this class checks that.
		/// </summary>
		private CharSYRELINField tipo = new CharSYRELINField("RPM_EVENTO");
		/// <summary>
		/// The formula is stored and returned as plain text, and no parsing happens here.
		/// </summary>
		private StrSYRELINField formula = new StrSYRELINField("RPM_EVENTO", "(250)");

		public RPMEvento()
		{
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			StrApelid = "RPM";
			StrTitul = "Eventos Vinculados";
			atualCampos();
		}

		private void atualCampos()
		{
			chave.NomField = "CODIG_RPMEV";
			chave.isChavPrim = true;
			chave.ApelidField = "Código";
			nome.NomField = "DESCR_RPMEV";
			nome.ApelidField = "Descrição";
			tipo.NomField = "TIPO_RPMEV";
			tipo.ApelidField = "Tipo (V/D)";
			formula.NomField = "FORMU_RPMEV";
			formula.ApelidField = "Fórmula";

			Campos = new SYRELINField[] { chave, nome, tipo, formula };
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}

		public IntSYRELINField Chave { get { return chave; } set { chave = value; } }
		public StrSYRELINField Nome { get { return nome; } set { nome = value; } }
		public CharSYRELINField Tipo { get { return tipo; } set { tipo = value; } }
		public StrSYRELINField Formula { get { return formula; } set { formula = value; } }
	}
}
