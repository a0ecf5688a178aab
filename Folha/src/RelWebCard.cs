using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.forms;

namespace Folha.classes
{
	/// <summary>
	/// Relatórios do WEBCard (cartão de compras dos servidores) e a sincronização com a base da
	/// administradora. Usuários vêm da tabela CARTAO_WEB; compras, lojas e saldos da base anual
	/// sincronizada (WCaaaa.FDB: FORNECEDOR, CARTAO e VENDA).
	/// </summary>
	public class RelWebCard
	{
		public RelWebCard()
		{
		}

		/// <summary>
		/// Pasta dos arquivos do serviço do WEBCard (CARTAO_ALGORIX.csv e outros).
		/// </summary>
		public static string getDiretSalv()
		{
			string dir = Application.StartupPath + @"\arqServico";
			if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
			return dir;
		}

		public static void escServWC(string cnpj)
		{
			escServWC(cnpj, true, false, false);
		}

		/// <summary>
		/// Sincroniza o WEBCard da entidade: busca e envia os arquivos da administradora e atualiza
		/// a base anual; com arqLoc, usa só os arquivos já existentes na pasta local. Grava a data da
		/// sincronização (DTSINC_ALGORL).
		/// </summary>
		public static void escServWC(string cnpj, bool ehAutom, bool comMsg, bool arqLoc)
		{
			if (Conta.getCodConvAlgorix(cnpj).Equals(""))
			{
				if (comMsg) Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Entidade sem convênio WEBCard: " + cnpj);
				return;
			}
			if (arqLoc)
				CartaoWeb.montBDAlgor(ehAutom);
			else
				CartaoWeb.execFtpAlgor(ehAutom);
			utils.setCfgExtra("DTSINC_ALGORL", -1, Componentes.SYRELIN.Bases.Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn)).ToString("dd/MM/yyyy"));
			if (comMsg) Componentes.SYRELIN.Bases.Funcao.msgInfoSimpl("Sincronização do WEBCard concluída.");
		}

		#region Auxiliares
		/// <summary>
		/// Executa a consulta na base anual do WEBCard com os valores como parâmetros @p0, @p1...;
		/// null quando a base não existe ou a consulta falha.
		/// </summary>
		internal static DataTable getTblWC(int exerc, string sql, params object[] valores)
		{
			string arq = CartaoWeb.getDiretFTP() + "\\WC" + exerc.ToString() + ".FDB";
			if (!File.Exists(arq))
			{
				Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Base do WEBCard do exercício " + exerc.ToString() + " não encontrada. Faça a sincronização.");
				return null;
			}
			Conexao cnx = null;
			IDbConnection conn = null;
			DataTable ret = null;
			try
			{
				CartaoWeb.ajustCnx(exerc.ToString(), ref cnx, ref conn);
				try
				{
					IDbDataAdapter adap = cnx.getDataAdapter(sql, ref conn);
					for (int i = 0; i < valores.Length; i++)
					{
						IDbDataParameter par = adap.SelectCommand.CreateParameter();
						par.ParameterName = "@p" + i.ToString();
						par.Value = valores[i] ?? DBNull.Value;
						adap.SelectCommand.Parameters.Add(par);
					}
					DataSet ds = new DataSet();
					adap.Fill(ds);
					if (ds.Tables.Count > 0) ret = ds.Tables[0];
				}
				catch (Exception)
				{
					// como getDataSet: consulta com erro devolve null
					ret = null;
				}
			}
			finally
			{
				if (conn != null)
				{
					if (conn.State == ConnectionState.Open) conn.Close();
					conn.Dispose();
				}
			}
			return ret;
		}

		private static int getConvenio()
		{
			return comum.Funcoes.StrToIntDef(Conta.getCodConvAlgorix(Empresa.CnpjPrinc), 0);
		}

		private static string pedeCompet(string assunto)
		{
			string txt = utils.inputQuery(assunto + " - competência (MM/aaaa):", DateTime.Now.ToString("MM/yyyy"));
			if (txt.Equals("") || !Componentes.SYRELIN.Bases.Funcao.valData("01/" + txt)) return "";
			return comum.Funcoes.StrToDate("01/" + txt).ToString("MM/yyyy");
		}

		private static ColReport col(string campo, string titulo, int tam, char alin, bool valor)
		{
			ColReport c = new ColReport();
			c.FieldName = campo;
			c.Display = titulo;
			c.Tamanho = tam;
			c.AlinAbrev = alin;
			c.Currency = valor;
			c.EspAntes = " ";
			return c;
		}

		private static void imprime(string titulo, string subTit, DataTable tbl, ColReport[] cols, Grupo grupo, ColReport[] soma)
		{
			if (tbl == null) return;
			if (tbl.Rows.Count == 0)
			{
				Componentes.SYRELIN.Bases.Funcao.msgInfoSimpl("Nenhum registro encontrado.");
				return;
			}
			RPMReport relat = new RPMReport("", false);
			relat.TipImpr = '2';
			if (grupo != null)
				relat.LinTitulo = new string[] { titulo + "RPMCF79-L|", subTit + "RPMCF79-L|", "" };
			else
				relat.LinTitulo = new string[] { titulo + "RPMCF79-L|", subTit + "RPMCF79-L|" };
			relat.relBasico(tbl, cols, grupo, soma, "");
		}

		/// <summary>
		/// Compras (VENDA) do convênio da entidade feitas na competência, com loja e CPF do cartão;
		/// com cpf (não nulo), só as do cartão desse CPF (com ou sem os zeros à esquerda).
		/// </summary>
		private static DataTable getVendas(string compet, string cpf)
		{
			DateTime cpt = comum.Funcoes.StrToDate("01/" + compet);
			// DATA_VENDA guarda a data como o inteiro aaaammdd
			string sql = "select F.CHAVE_ALGOR as CODIG_FORNE, F.DESCR_FORNE, F.CNPJ_FORNE, C.CPF_CARTA, C.DESCR_CARTA, V.DATA_VENDA, " +
				"V.TOTAL_VENDA, V.QTDE_PARCE, V.VLR_PARCE from VENDA V join CARTAO C on V.CARTA_VENDA = C.NUMER_CARTA " +
				"left join FORNECEDOR F on V.FORNE_VENDA = F.CHAVE_ALGOR where C.CONVE_CARTA = @p0" +
				" and V.DATA_VENDA between @p1 and @p2";
			int dtIni = int.Parse(cpt.ToString("yyyyMMdd"));
			int dtFim = int.Parse(cpt.AddMonths(1).AddDays(-1).ToString("yyyyMMdd"));
			DataTable tbl;
			if (cpf == null)
				tbl = getTblWC(cpt.Year, sql + " order by F.DESCR_FORNE, C.DESCR_CARTA, V.DATA_VENDA", getConvenio(), dtIni, dtFim);
			else
				tbl = getTblWC(cpt.Year, sql + " and C.CPF_CARTA in (@p3, @p4) order by F.DESCR_FORNE, C.DESCR_CARTA, V.DATA_VENDA",
					getConvenio(), dtIni, dtFim, cpf, comum.Funcoes.remZerEsq(cpf));
			if (tbl == null) return null;
			tbl.Columns.Add("DATA");
			foreach (DataRow dr in tbl.Rows)
			{
				string d = dr["DATA_VENDA"].ToString();
				dr["DATA"] = d.Length == 8 ? d.Substring(6, 2) + "/" + d.Substring(4, 2) + "/" + d.Substring(0, 4) : d;
			}
			return tbl;
		}
		#endregion

		/// <summary>
		/// Total de compras por loja na competência.
		/// </summary>
		public void impResFornSint()
		{
			string cpt = pedeCompet("Resumo por fornecedor");
			if (cpt.Equals("")) return;
			DataTable vendas = getVendas(cpt, null);
			if (vendas == null) return;
			DataTable tbl = new DataTable("FORNECEDORES");
			tbl.Columns.Add("CODIG_FORNE");
			tbl.Columns.Add("DESCR_FORNE");
			tbl.Columns.Add("QTDE", typeof(int));
			tbl.Columns.Add("TOTAL_VENDA", typeof(double));
			foreach (DataRow dr in vendas.Rows)
			{
				DataRow lin = utils.getLinhaTBL(tbl, "CODIG_FORNE", dr["CODIG_FORNE"].ToString());
				if (lin == null)
				{
					lin = tbl.NewRow();
					lin["CODIG_FORNE"] = dr["CODIG_FORNE"].ToString();
					lin["DESCR_FORNE"] = dr["DESCR_FORNE"].ToString();
					lin["QTDE"] = 0;
					lin["TOTAL_VENDA"] = 0.0;
					tbl.Rows.Add(lin);
				}
				lin["QTDE"] = (int)lin["QTDE"] + 1;
				lin["TOTAL_VENDA"] = (double)lin["TOTAL_VENDA"] + comum.Funcoes.StrToCurrDef(dr["TOTAL_VENDA"].ToString(), 0);
			}
			vendas.Dispose();
			ColReport[] cols = { col("CODIG_FORNE", "Codigo", 8, 'L', false), col("DESCR_FORNE", "Fornecedor", 45, 'L', false),
				col("QTDE", "Compras", 8, 'R', false), col("TOTAL_VENDA", "Total", 14, 'R', true) };
			imprime("WEBCARD - TOTAL POR FORNECEDOR", "Competencia: " + cpt, tbl, cols, null, new ColReport[] { cols[3] });
		}

		/// <summary>
		/// Compras da competência por loja, com cada compra.
		/// </summary>
		public void impFornAnl()
		{
			string cpt = pedeCompet("Compras por fornecedor");
			if (cpt.Equals("")) return;
			DataTable tbl = getVendas(cpt, null);
			if (tbl == null) return;
			Grupo grp = new Grupo();
			grp.CpoCodig = col("CODIG_FORNE", "Codigo", 6, 'L', false);
			grp.CpoDescr = col("DESCR_FORNE", "Fornecedor", 40, 'L', false);
			grp.SubTitDesc = "Fornecedor: ";
			grp.NovPagFim = false;
			ColReport[] cols = { grp.CpoCodig, grp.CpoDescr, col("DATA", "Data", 10, 'L', false), col("CPF_CARTA", "CPF", 12, 'L', false),
				col("DESCR_CARTA", "Nome", 28, 'L', false), col("QTDE_PARCE", "Parc", 4, 'R', false), col("TOTAL_VENDA", "Valor", 12, 'R', true) };
			imprime("WEBCARD - COMPRAS POR FORNECEDOR", "Competencia: " + cpt, tbl, cols, grp, new ColReport[] { cols[6] });
		}

		/// <summary>
		/// Limite e débitos do mês e total de cada cartão do convênio da entidade.
		/// </summary>
		public void impFuncSint()
		{
			DataTable tbl = getTblWC(DateTime.Now.Year, "select C.CPF_CARTA, C.DESCR_CARTA, C.NUMER_CARTA, C.LIMIT_CARTA, C.DEB_MES_CARTA, C.DEB_TOT_CARTA " +
				"from CARTAO C where C.CONVE_CARTA = @p0 order by C.DESCR_CARTA", getConvenio());
			if (tbl == null) return;
			ColReport[] cols = { col("CPF_CARTA", "CPF", 12, 'L', false), col("DESCR_CARTA", "Nome", 30, 'L', false),
				col("LIMIT_CARTA", "Limite", 11, 'R', true), col("DEB_MES_CARTA", "Debito Mes", 11, 'R', true), col("DEB_TOT_CARTA", "Debito Total", 11, 'R', true) };
			imprime("WEBCARD - SALDOS POR FUNCIONARIO", "Posicao da ultima sincronizacao", tbl, cols, null, new ColReport[] { cols[3], cols[4] });
		}

		/// <summary>
		/// Compras do funcionário da tela: as da competência informada (autorizações do mês) ou as
		/// que ainda têm parcelas a pagar; com chBxExbParcFut, as parcelas futuras também.
		/// </summary>
		public void impFuncAnl(frmRelWCTotFunc frm)
		{
			Servidor serv = new Servidor();
			serv = serv.getServidor(frm.edtMatricula.Text);
			if (Componentes.SYRELIN.Bases.Funcao.chavNula(serv))
			{
				Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Funcionário não encontrado!");
				return;
			}
			string cpf = Componentes.SYRELIN.Bases.Funcao.soNumero(serv.Cpf.Value.ToString());
			DataTable tbl;
			string subTit;
			if (frm.rbAut_Fech.Checked)
			{
				string cpt = comum.Funcoes.StrToDateDef("01/" + frm.edtCompet.Text, DateTime.MinValue) == DateTime.MinValue ? "" :
					comum.Funcoes.StrToDate("01/" + frm.edtCompet.Text).ToString("MM/yyyy");
				if (cpt.Equals(""))
				{
					Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Competência inválida!");
					return;
				}
				tbl = getVendas(cpt, cpf);
				subTit = "Autorizacoes da competencia " + cpt;
			}
			else
			{
				DateTime hoje = DateTime.Now;
				tbl = getTblWC(hoje.Year, "select F.DESCR_FORNE, C.CPF_CARTA, C.DESCR_CARTA, V.DATA_VENDA, V.TOTAL_VENDA, V.QTDE_PARCE, V.VLR_PARCE " +
					"from VENDA V join CARTAO C on V.CARTA_VENDA = C.NUMER_CARTA left join FORNECEDOR F on V.FORNE_VENDA = F.CHAVE_ALGOR " +
					"where C.CPF_CARTA in (@p0, @p1) order by V.DATA_VENDA", cpf, comum.Funcoes.remZerEsq(cpf));
				if (tbl == null) return;
				tbl.Columns.Add("DATA");
				tbl.Columns.Add("PARC_PENDENTES", typeof(int));
				tbl.Columns.Add("SALDO", typeof(double));
				for (int i = tbl.Rows.Count - 1; i >= 0; i--)
				{
					DataRow dr = tbl.Rows[i];
					string d = dr["DATA_VENDA"].ToString();
					DateTime dtVenda = d.Length == 8 ? new DateTime(int.Parse(d.Substring(0, 4)), int.Parse(d.Substring(4, 2)), int.Parse(d.Substring(6, 2))) : DateTime.MinValue;
					dr["DATA"] = dtVenda == DateTime.MinValue ? d : dtVenda.ToString("dd/MM/yyyy");
					int qtd = comum.Funcoes.StrToIntDef(dr["QTDE_PARCE"].ToString(), 1);
					int pagas = ((hoje.Year - dtVenda.Year) * 12) + hoje.Month - dtVenda.Month;
					int pend = qtd - pagas;
					// Sem as parcelas futuras, fica só a parcela do mês corrente
					if (!frm.chBxExbParcFut.Checked && pend > 1) pend = 1;
					if (pend <= 0) { tbl.Rows.RemoveAt(i); continue; }
					dr["PARC_PENDENTES"] = pend;
					dr["SALDO"] = Math.Round(pend * comum.Funcoes.StrToCurrDef(dr["VLR_PARCE"].ToString(), 0), 2);
				}
				subTit = frm.chBxExbParcFut.Checked ? "Compras com parcelas pendentes (inclusive futuras)" : "Parcelas do mes corrente";
			}
			if (tbl == null) return;
			ColReport[] cols;
			if (tbl.Columns.Contains("SALDO"))
				cols = new ColReport[] { col("DATA", "Data", 10, 'L', false), col("DESCR_FORNE", "Fornecedor", 30, 'L', false),
					col("TOTAL_VENDA", "Compra", 11, 'R', true), col("PARC_PENDENTES", "Parc", 4, 'R', false), col("SALDO", "A pagar", 11, 'R', true) };
			else
				cols = new ColReport[] { col("DATA", "Data", 10, 'L', false), col("DESCR_FORNE", "Fornecedor", 34, 'L', false),
					col("QTDE_PARCE", "Parc", 4, 'R', false), col("VLR_PARCE", "Parcela", 11, 'R', true), col("TOTAL_VENDA", "Compra", 11, 'R', true) };
			imprime("WEBCARD - EXTRATO DE " + serv.Nome.Value.ToString(), subTit, tbl, cols, null, new ColReport[] { cols[4] });
		}

		/// <summary>
		/// Usuários do WEBCard (CARTAO_WEB) nas situações da lista ("('1')", "('0', '3')"...).
		/// </summary>
		public void impUsuar(string situacoes, string titulo)
		{
			DataSet ds = infoBD.ObjConexao.getDataSet("select CW.CPF_CARTA, S.NOMES_SERVI, CW.NUMER_CARTA, CW.SITUA_CARTA from CARTAO_WEB CW " +
				"left join SERVIDOR S on CW.CPF_CARTA = S.CPF_SERVI where CW.SITUA_CARTA in " + situacoes + " order by S.NOMES_SERVI", ref infoBD.Conn);
			if (ds == null) return;
			ColReport[] cols = { col("CPF_CARTA", "CPF", 14, 'L', false), col("NOMES_SERVI", "Nome", 40, 'L', false),
				col("NUMER_CARTA", "Cartao", 18, 'L', false), col("SITUA_CARTA", "Sit", 3, 'C', false) };
			imprime(titulo, "Emitido em " + DateTime.Now.ToString("dd/MM/yyyy"), ds.Tables[0], cols, null, null);
			ds.Dispose();
		}
	}
}
