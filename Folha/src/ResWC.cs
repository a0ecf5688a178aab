using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using System.IO;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Classe da tabela RESWC: débito do WEBCard de cada CPF numa competência (MM/yyyy), a descontar na folha.
	/// </summary>
	public class ResWC : SYRELINClassBD
	{
		private StrSYRELINField cpf = new StrSYRELINField("RESWC", "(11)");
		private StrSYRELINField compet = new StrSYRELINField("RESWC", "(7)");
		private DoubSYRELINField valor = new DoubSYRELINField("RESWC");
		private IntSYRELINField competNum = new IntSYRELINField("RESWC");

		public ResWC()
		{
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			StrApelid = "RS";
			StrTitul = "Resumo WEBCard";
			atualCampos();
		}

		private void atualCampos()
		{
			cpf.NomField = "CPF_RESUM";
			cpf.isChavPrim = true;
			cpf.ApelidField = "CPF";
			compet.NomField = "MES_RESUM";
			compet.isChavPrim = true;
			compet.ApelidField = "Competência";
			valor.NomField = "VALOR_RESUM";
			valor.ApelidField = "Valor";
			competNum.NomField = "COMPE_NUMER";
			competNum.ApelidField = "Competência (aaaamm)";

			Campos = new SYRELINField[] { cpf, compet, valor, competNum };
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}

		/// <summary>
		/// Indica se já há resumo do WEBCard gravado para a competência (MM/yyyy).
		/// </summary>
		public static bool jaTem(string compet)
		{
			DataTable tbl = utils.getTblParam("select count(*) from RESWC where MES_RESUM = @p0", compet);
			bool tem = false;
			if (tbl.Rows.Count > 0)
				tem = comum.Funcoes.StrToIntDef(tbl.Rows[0][0].ToString(), 0) > 0;
			tbl.Dispose();
			return tem;
		}

		/// <summary>
		/// Grava o resumo do WEBCard da competência (MM/yyyy): um registro por CPF com o débito do
		/// mês, lido do arquivo de corte da entidade principal. O resumo anterior da competência é
		/// substituído.
		/// </summary>
		public static void setResWC(string compet, bool ehAutom)
		{
			bool atuFin = false;
			string arqCorte = getArqCorte(Empresa.CnpjPrinc, compet, !ehAutom, ref atuFin);
			if (arqCorte.Equals("") || !File.Exists(arqCorte))
				return;
			DataTable tbl = comum.Funcoes.getTblCsv(arqCorte, ';');
			ResWC res = new ResWC();
			utils.execParam("delete from RESWC where MES_RESUM = @p0", compet);
			int cptNum = comum.Funcoes.StrToIntDef(comum.Funcoes.StrToDate("01/" + compet).ToString("yyyyMM"), 0);
			if (!ehAutom) utils.inicParada("Aguarde, gravando o resumo do WEBCard...");
			foreach (DataRow dr in tbl.Rows)
			{
				if (!ehAutom) utils.cancParada(tbl.Rows.Count, false);
				string cpf = Componentes.SYRELIN.Bases.Funcao.soNumero(dr["CPF"].ToString());
				double vlr = comum.Funcoes.StrToCurrDef(dr["VALOR"].ToString(), 0);
				if (cpf.Equals("") || vlr <= 0) continue;
				res = new ResWC();
				res.Cpf.Value = cpf;
				res.Compet.Value = compet;
				res.Valor.Value = vlr;
				res.CompetNum.Value = cptNum;
				res.ExecBco.UsuarLog = 0;
				res.inserir();
			}
			if (!ehAutom) utils.finalParada();
			tbl.Dispose();
		}

		/// <summary>
		/// Gera o arquivo de corte do WEBCard de uma entidade (CNPJ) para a competência (MM/yyyy):
		/// CSV "CPF;VALOR" com o débito do mês de cada CPF dos cartões do convênio, lido da base
		/// anual sincronizada com a Algorix (WCyyyy.FDB). atuFin indica que os débitos são os do mês
		/// corrente. Devolve o caminho do arquivo, ou "" quando não há base ou convênio.
		/// </summary>
		public static string getArqCorte(string cnpj, string compet, bool comMsg, ref bool atuFin)
		{
			atuFin = false;
			string conv = Conta.getCodConvAlgorix(cnpj);
			DateTime cpt = comum.Funcoes.StrToDateDef("01/" + compet, DateTime.MinValue);
			if (conv.Equals("") || cpt == DateTime.MinValue)
			{
				if (comMsg) Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Convênio WEBCard ou competência não encontrados para: " + cnpj);
				return "";
			}
			string arqFDB = CartaoWeb.getDiretFTP() + "\\WC" + cpt.Year.ToString() + ".FDB";
			if (!File.Exists(arqFDB))
			{
				if (comMsg) Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Base do WEBCard não encontrada: " + arqFDB);
				return "";
			}
			DataTable ds = RelWebCard.getTblWC(cpt.Year, "select CA.CPF_CARTA as CPF, sum(CA.DEB_MES_CARTA) as VALOR from CARTAO CA where CA.CONVE_CARTA = @p0" +
				" group by CA.CPF_CARTA", comum.Funcoes.StrToInt(conv));
			if (ds == null) return "";
			string arq = global::Folha.forms.frmFolha.getPathTemp("") + "\\WEBCARD_CORTE_" + conv + "_" + cpt.ToString("yyyyMM") + ".csv";
			System.Globalization.CultureInfo ptBR = new System.Globalization.CultureInfo("pt-BR");
			using (StreamWriter sw = new StreamWriter(arq, false, System.Text.Encoding.Default))
			{
				sw.WriteLine("CPF;VALOR");
				foreach (DataRow dr in ds.Rows)
				{
					double vlr = comum.Funcoes.StrToCurrDef(dr["VALOR"].ToString(), 0);
					if (vlr > 0)
						sw.WriteLine(Componentes.SYRELIN.Bases.Funcao.soNumero(dr["CPF"].ToString()) + ";" + Math.Round(vlr, 2).ToString("0.00", ptBR));
				}
			}
			ds.Dispose();
			atuFin = cpt.ToString("MM/yyyy").Equals(DateTime.Now.ToString("MM/yyyy"));
			return arq;
		}

		public StrSYRELINField Cpf { get { return cpf; } set { cpf = value; } }
		public StrSYRELINField Compet { get { return compet; } set { compet = value; } }
		public DoubSYRELINField Valor { get { return valor; } set { valor = value; } }
		public IntSYRELINField CompetNum { get { return competNum; } set { competNum = value; } }
	}
}
