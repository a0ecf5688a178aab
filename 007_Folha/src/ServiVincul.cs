using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	public class ServiVincul : SYRELINClassBD
	{
		public ServiVincul()
		{
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}
	}
}
