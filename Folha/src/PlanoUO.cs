using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Classe da tabela PLANOUO: elemento de despesa usado por uma unidade orçamentária (com o seu projeto/atividade) para cada elemento do plano da folha.
	/// </summary>
	public class PlanoUO : SYRELINClassBD
	{
		private IntSYRELINField chavUO = new IntSYRELINField("PLANOUO");
		private StrSYRELINField chavElem = new StrSYRELINField("PLANOUO", "(10)");
		private StrSYRELINField projAtiv = new StrSYRELINField("PLANOUO", "(10)");
		private StrSYRELINField elemExib = new StrSYRELINField("PLANOUO", "(10)");

		public PlanoUO()
		{
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			StrApelid = "PU";
			StrTitul = "Plano de contas por UO";
			atualCampos();
		}

		private void atualCampos()
		{
			chavUO.NomField = "UNORC_PLANO";
			chavUO.isChavPrim = true;
			chavUO.ApelidField = "Unid. Orçamentária";
			chavElem.NomField = "ELEME_PLANO";
			chavElem.isChavPrim = true;
			chavElem.ApelidField = "Elemento";
			projAtiv.NomField = "PJATV_PLANO";
			projAtiv.ApelidField = "Projeto/Atividade";
			elemExib.NomField = "ELEME_EXIBE";
			elemExib.ApelidField = "Elemento exibido";

			Campos = new SYRELINField[] { chavUO, chavElem, projAtiv, elemExib };
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}

		/// <summary>
		/// Plano da UO cujo elemento contém elemPrinc (o primeiro, na ordem dos elementos); null
		/// quando a UO não tem plano para o elemento. O objeto devolvido é este, preenchido.
		/// </summary>
		public PlanoUO getPlanByElemPrinc(string elemPrinc, string codUO)
		{
			PlanoUO retorno = null;
			SYRELINClassBD obj = this;
			int chavUO = 0;
			int.TryParse(Componentes.SYRELIN.Bases.Funcao.soNumero(codUO), out chavUO);
			DataTable matriz = utils.getTblParam("select PU.* from PLANOUO PU where PU.UNORC_PLANO = @p0 order by PU.ELEME_PLANO", chavUO);
			foreach (DataRow linha in matriz.Rows)
			{
				if (linha[0].ToString().Equals("")) continue;
				if (linha["ELEME_PLANO"].ToString().IndexOf(elemPrinc) >= 0)
				{
					Funcao.setValueClassBD(ref obj, linha);
					retorno = (PlanoUO)obj;
					break;
				}
			}
			matriz.Dispose();
			return retorno;
		}

		public IntSYRELINField ChavUO { get { return chavUO; } set { chavUO = value; } }
		public StrSYRELINField ChavElem { get { return chavElem; } set { chavElem = value; } }
		public StrSYRELINField ProjAtiv { get { return projAtiv; } set { projAtiv = value; } }
		public StrSYRELINField ElemExib { get { return elemExib; } set { elemExib = value; } }
	}
}
