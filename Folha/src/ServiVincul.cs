using System;
using System.Collections.Generic;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Classe da tabela SERVI_VINCU: um vínculo (matrícula) de um servidor, com os dados do contrato
	/// e as variáveis de cálculo que a folha guarda em memória para o vínculo.
	/// CarVinc e SetVinc vêm do cargo da função e do setor pela junção de SqlPadrao.
	/// </summary>
	public class ServiVincul : SYRELINClassBD
	{
		private StrSYRELINField codVincul = new StrSYRELINField("SERVI_VINCU", "(15)");
		private IntSYRELINField chavServi = new IntSYRELINField("SERVI_VINCU");
		private IntSYRELINField secretaria = new IntSYRELINField("SERVI_VINCU");
		private IntSYRELINField setor = new IntSYRELINField("SERVI_VINCU");
		private IntSYRELINField secao = new IntSYRELINField("SERVI_VINCU");
		private IntSYRELINField cargo = new IntSYRELINField("SERVI_VINCU");
		private IntSYRELINField funcao = new IntSYRELINField("SERVI_VINCU");
		private IntSYRELINField nivel = new IntSYRELINField("SERVI_VINCU");
		private CharSYRELINField situacao = new CharSYRELINField("SERVI_VINCU");
		private DateTimeSYRELINField admissao = new DateTimeSYRELINField("SERVI_VINCU");
		private DateTimeSYRELINField posse = new DateTimeSYRELINField("SERVI_VINCU");
		private DateTimeSYRELINField demissao = new DateTimeSYRELINField("SERVI_VINCU");
		private DateTimeSYRELINField perAquis = new DateTimeSYRELINField("SERVI_VINCU");
		private DateTimeSYRELINField dtTrien = new DateTimeSYRELINField("SERVI_VINCU");
		private DateTimeSYRELINField dtProgr = new DateTimeSYRELINField("SERVI_VINCU");
		private DateTimeSYRELINField fimContr = new DateTimeSYRELINField("SERVI_VINCU");
		private CharSYRELINField horista = new CharSYRELINField("SERVI_VINCU");
		private DoubSYRELINField horaMes = new DoubSYRELINField("SERVI_VINCU");
		private CharSYRELINField tipPrevid = new CharSYRELINField("SERVI_VINCU");
		private CharSYRELINField salFamAut = new CharSYRELINField("SERVI_VINCU");
		private CharSYRELINField trienAut = new CharSYRELINField("SERVI_VINCU");
		private CharSYRELINField quinqAut = new CharSYRELINField("SERVI_VINCU");
		private CharSYRELINField perAquisMan = new CharSYRELINField("SERVI_VINCU");
		private CharSYRELINField ehVincPrinc = new CharSYRELINField("SERVI_VINCU");
		private CharSYRELINField profCD = new CharSYRELINField("SERVI_VINCU");
		private CharSYRELINField aposEspec = new CharSYRELINField("SERVI_VINCU");
		private IntSYRELINField qtdProgres = new IntSYRELINField("SERVI_VINCU");
		private IntSYRELINField qtdVale = new IntSYRELINField("SERVI_VINCU");
		private DoubSYRELINField salBasPadr = new DoubSYRELINField("SERVI_VINCU");
		private DoubSYRELINField descSalBas = new DoubSYRELINField("SERVI_VINCU");
		private DoubSYRELINField totOutVc = new DoubSYRELINField("SERVI_VINCU");
		private StrSYRELINField recESocial = new StrSYRELINField("SERVI_VINCU", "(30)");
		private StrSYRELINField setLivre = new StrSYRELINField("SERVI_VINCU", "(50)");
		private StrSYRELINField chavAnter = new StrSYRELINField("SERVI_VINCU", "(20)");
		// Vêm da junção de SqlPadrao: código interno do cargo da função e do setor
		private IntSYRELINField carVinc = new IntSYRELINField("CARGO");
		private IntSYRELINField setVinc = new IntSYRELINField("SETOR");

		private ServiVinculExtra svExtra = null;
		private RpmSimpTbl tblComVar = null;

		// Eventos vinculados de 13º e de férias: ficam fora das bases de 13º e de férias
		private const string evtsForaBase = "11,16,18,21,22,23,27,29,31,33,34,50,54,94";

		public ServiVincul()
		{
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			SqlPadrao = "select SV.*, FC.CODIG_RPMCG, ST.CODIG_RPMST from SERVI_VINCU SV left join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO left join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR";
			StrApelid = "SV";
			StrTitul = "Vínculos";
			atualCampos();
		}

		/// <summary>
		/// Vínculo com os dados complementares já lidos (SvExtra).
		/// </summary>
		public ServiVincul(ServiVinculExtra extra) : this()
		{
			svExtra = extra;
		}

		private void atualCampos()
		{
			codVincul.NomField = "CODIG_VINCU";
			codVincul.isChavPrim = true;
			codVincul.ApelidField = "Matrícula";
			chavServi.NomField = "CODIG_SERVI";
			chavServi.Requerido = true;
			chavServi.ApelidField = "Código do Servidor";
			secretaria.NomField = "CODIG_EMPRE";
			secretaria.Requerido = true;
			secretaria.ApelidField = "Un.Orçamentária";
			setor.NomField = "CODIG_SETOR";
			setor.Requerido = true;
			setor.ApelidField = "Sit.Funcional";
			secao.NomField = "SECAO_SERVI";
			secao.Requerido = true;
			secao.ApelidField = "Setor/Depto";
			cargo.NomField = "CODIG_CARGO";
			cargo.ApelidField = "Cargo";
			funcao.NomField = "FUNCA_SERVI";
			funcao.ApelidField = "Função";
			nivel.NomField = "NIVEL_SERVI";
			nivel.ApelidField = "Nível";
			situacao.NomField = "SITUA_SERVI";
			situacao.ApelidField = "Situação";
			admissao.NomField = "DTADM_SERVI";
			admissao.ApelidField = "Dt.Admissão";
			posse.NomField = "POSSE_SERVI";
			posse.ApelidField = "Dt.Posse";
			demissao.NomField = "DTDEM_SERVI";
			demissao.ApelidField = "Dt.Demissão";
			perAquis.NomField = "AQUIS_SERVI";
			perAquis.ApelidField = "Dt.Per.Aquisitivo";
			dtTrien.NomField = "DTBAS_TRIEN";
			dtTrien.ApelidField = "Dt.Base Triênio";
			dtProgr.NomField = "DTBAS_PROGR";
			dtProgr.ApelidField = "Dt.Base Progressão";
			fimContr.NomField = "FINAL_CONTR";
			fimContr.ApelidField = "Final do Contrato/Estagio";
			horista.NomField = "HORIS_SERVI";
			horista.ApelidField = "Horista?";
			horaMes.NomField = "QTHOR_MES";
			horaMes.ApelidField = "Hora/Mês";
			tipPrevid.NomField = "TPPRE_VINCU";
			tipPrevid.ApelidField = "Tp.Previdência";
			salFamAut.NomField = "APLIC_SAFAM";
			salFamAut.ApelidField = "Sal.Fam.Automático?";
			trienAut.NomField = "APLIC_TRIEN";
			trienAut.ApelidField = "Triênio Automático?";
			quinqAut.NomField = "APLIC_QUINQ";
			quinqAut.ApelidField = "Quinq.Automático?";
			perAquisMan.NomField = "FERIA_MANUA";
			perAquisMan.ApelidField = "Per.Aquisitivo manual?";
			ehVincPrinc.NomField = "VINCU_PRINC";
			ehVincPrinc.ApelidField = "Vinculo principal?";
			profCD.NomField = "PROFE_CDSD";
			profCD.ApelidField = "Prof com docencia?";
			aposEspec.NomField = "APOSE_ESPEC";
			aposEspec.ApelidField = "Aposentadoria especial";
			qtdProgres.NomField = "QTPRO_SERVI";
			qtdProgres.ApelidField = "Qtde Progressão";
			qtdVale.NomField = "VALE_DIARI";
			qtdVale.ApelidField = "Vale transporte/dia";
			salBasPadr.NomField = "SALBA_PADRA";
			salBasPadr.ApelidField = "Fixar Salario em:";
			descSalBas.NomField = "DESCO_SABAS";
			descSalBas.ApelidField = "Desconto no salário base";
			totOutVc.NomField = "VALOR_OUTVC";
			totOutVc.ApelidField = "Valor em outro vínculo";
			recESocial.NomField = "RECIB_ESOCI";
			recESocial.ApelidField = "Recibo eSocial";
			setLivre.NomField = "SETOR_LIVRE";
			setLivre.ApelidField = "Setor Livre";
			chavAnter.NomField = "CHAVE_ANTER";
			carVinc.NomField = "CODIG_RPMCG";
			carVinc.ApelidField = "Cargo interno";
			setVinc.NomField = "CODIG_RPMST";
			setVinc.ApelidField = "Setor interno";

			Campos = new SYRELINField[] { codVincul, chavServi, secretaria, setor, secao, cargo, funcao, nivel, situacao,
				admissao, posse, demissao, perAquis, dtTrien, dtProgr, fimContr, horista, horaMes, tipPrevid, salFamAut,
				trienAut, quinqAut, perAquisMan, ehVincPrinc, profCD, aposEspec, qtdProgres, qtdVale, salBasPadr,
				descSalBas, totOutVc, recESocial, setLivre, chavAnter, carVinc, setVinc };
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}

		/// <summary>
		/// Lê o vínculo pela matrícula e também os dados complementares (SERVI_VINCU_EX), que ficam
		/// em SvExtra (null quando o vínculo não os tem).
		/// </summary>
		public override bool setVlrObjChave()
		{
			bool achou = base.setVlrObjChave();
			carrExtra(achou);
			return achou;
		}

		private void carrExtra(bool achou)
		{
			svExtra = null;
			if (!achou) return;
			ServiVinculExtra ex = new ServiVinculExtra();
			ex.CodVincul.Value = codVincul.Value.ToString();
			if (ex.setVlrObjChave()) svExtra = ex;
		}

		#region Consultas de vínculos
		/// <summary>
		/// Carrega neste objeto o vínculo do servidor (código interno), dando preferência ao ativo e
		/// principal. wherAux é uma condição extra (sobre o alias SV). Sem vínculo, o objeto volta
		/// vazio.
		/// </summary>
		public ServiVincul getVincul(int chavServ, string wherAux)
		{
			string sql = SqlPadrao + " where SV.CODIG_SERVI = @p0";
			if (!wherAux.Trim().Equals("")) sql += " and " + wherAux;
			sql += " order by SV.SITUA_SERVI, SV.VINCU_PRINC, SV.DTADM_SERVI desc";
			return carrPrimLinha(utils.getTblParam(sql, chavServ));
		}

		/// <summary>
		/// Carrega neste objeto o vínculo do servidor pelo CPF, dando preferência ao principal;
		/// soAtivos deixa de fora os vínculos desligados (situação 2).
		/// </summary>
		public ServiVincul getVincul(string cpf, bool soAtivos)
		{
			string sql = SqlPadrao + " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where S.CPF_SERVI = @p0";
			if (soAtivos) sql += " and SV.SITUA_SERVI <> '2'";
			sql += " order by SV.SITUA_SERVI, SV.VINCU_PRINC, SV.DTADM_SERVI desc";
			return carrPrimLinha(utils.getTblParam(sql, cpf));
		}

		private ServiVincul carrPrimLinha(DataTable tbl)
		{
			Clear();
			bool achou = tbl.Rows.Count > 0;
			if (achou)
			{
				SYRELINClassBD obj = this;
				Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref obj, tbl.Rows[0]);
			}
			carrExtra(achou);
			return this;
		}

		/// <summary>
		/// Matrículas dos vínculos de um CPF; wherAux é uma condição extra sobre as colunas de
		/// SERVI_VINCU.
		/// </summary>
		public static string[] getVinculos(string cpf, string wherAux)
		{
			string sql = "select CODIG_VINCU from SERVI_VINCU where CODIG_SERVI in (select CODIG_SERVI from SERVIDOR where CPF_SERVI = @p0)";
			if (!wherAux.Trim().Equals("")) sql += " and " + wherAux;
			sql += " order by CODIG_VINCU";
			DataTable tbl = utils.getTblParam(sql, cpf);
			List<string> lst = new List<string>();
			foreach (DataRow dr in tbl.Rows)
				lst.Add(dr["CODIG_VINCU"].ToString());
			tbl.Dispose();
			return lst.ToArray();
		}

		/// <summary>
		/// Código de validação dos documentos do contrato: resumo (MD5) da data de admissão, do
		/// servidor e do CNPJ da entidade, em quatro grupos de quatro caracteres.
		/// </summary>
		public static string getAssDigContr(DateTime admissao, int chavServi)
		{
			string txt = admissao.ToString("yyyyMMdd") + "|" + chavServi.ToString() + "|" + Empresa.Cnpj;
			byte[] hash;
			using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
				hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(txt));
			string hex = BitConverter.ToString(hash).Replace("-", "");
			return hex.Substring(0, 4) + "-" + hex.Substring(4, 4) + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4);
		}
		#endregion

		#region Variáveis de cálculo do vínculo
		/// <summary>
		/// Cria (ou zera) a tabela de variáveis: colunas NOME e VALOR.
		/// </summary>
		public static void iniciaTblVar(ref RpmSimpTbl tbl)
		{
			tbl = new RpmSimpTbl();
			tbl.Nome = "VARIAVEIS";
			tbl.colunas = new string[] { "NOME", "VALOR" };
		}

		private static RpmSimpDataRow getLinhVar(RpmSimpTbl tbl, string nomVar)
		{
			if (tbl == null) return null;
			return tbl.Rows.Find(r => r.valores[0].Equals(nomVar));
		}

		/// <summary>
		/// Valor da variável, ou null quando ela não foi gravada.
		/// </summary>
		public static string getVlrVar(RpmSimpTbl tbl, string nomVar)
		{
			RpmSimpDataRow r = getLinhVar(tbl, nomVar);
			return r == null ? null : r.valores[1];
		}

		public static void setVlrVar(ref RpmSimpTbl tbl, string nomVar, string vlrVar)
		{
			if (tbl == null) iniciaTblVar(ref tbl);
			RpmSimpDataRow r = getLinhVar(tbl, nomVar);
			if (r == null)
			{
				r = new RpmSimpDataRow();
				r.colunas = tbl.colunas;
				r.valores = new string[] { nomVar, vlrVar };
				tbl.Rows.Add(r);
			}
			else r.valores[1] = vlrVar;
		}

		public static void remVlrVar(ref RpmSimpTbl tbl, string nomVar)
		{
			if (tbl == null) return;
			tbl.Rows.RemoveAll(r => r.valores[0].Equals(nomVar));
		}

		public void iniciaTblVar()
		{
			iniciaTblVar(ref tblComVar);
		}

		public string getVlrVar(string nomVar)
		{
			return getVlrVar(tblComVar, nomVar);
		}

		public void setVlrVar(string nomVar, string vlrVar)
		{
			setVlrVar(ref tblComVar, nomVar, vlrVar);
		}

		public void remVlrVar(string nomVar)
		{
			remVlrVar(ref tblComVar, nomVar);
		}

		/// <summary>
		/// Põe nas variáveis a configuração do tipo de afastamento do mês (TIPO_AFASTAM):
		/// CFG_AF_EXIBE (na tela principal), CFG_AF_TEM, EVTAFA, RPMEVTAFA e RPMEVTAJCUS (no vínculo).
		/// Sem afastamento ou sem configuração, as variáveis são retiradas.
		/// </summary>
		public static void setVarCfgAEvtfast(ServiVincul sv, string tipoAfast)
		{
			remVarCfgAEvtfast(sv);
			if (sv == null || tipoAfast == null) return;
			int chavAfast = 0;
			int.TryParse(tipoAfast.Trim(), out chavAfast);
			if (chavAfast <= 0) return;

			ConfTipAfast cfg = new ConfTipAfast();
			cfg.fieldByName("CHAVE_AFAST", false).Value = chavAfast.ToString();
			if (!cfg.setVlrObjChave())
			{
				sv.setVlrVar("CFG_AF_TEM", "2");
				return;
			}
			string exibe = cfg.fieldByName("TIPO_EXIBE", false).Value.ToString().Trim();
			if (exibe.Equals("")) exibe = "1";
			if (infoBD.frmPrin != null) infoBD.frmPrin.setVlrVar("CFG_AF_EXIBE", exibe);
			sv.setVlrVar("CFG_AF_TEM", "1");
			sv.setVlrVar("EVTAFA", cfg.fieldByName("EVENT_FORA", false).Value.ToString().Trim());
			sv.setVlrVar("RPMEVTAFA", cfg.fieldByName("EVVIN_FORA", false).Value.ToString().Trim());
			sv.setVlrVar("RPMEVTAJCUS", cfg.fieldByName("EVVIN_AJCUS", false).Value.ToString().Trim());
		}

		public static void remVarCfgAEvtfast(ServiVincul sv)
		{
			if (infoBD.frmPrin != null) infoBD.frmPrin.remVlrVar("CFG_AF_EXIBE");
			if (sv == null) return;
			sv.remVlrVar("CFG_AF_TEM");
			sv.remVlrVar("EVTAFA");
			sv.remVlrVar("RPMEVTAFA");
			sv.remVlrVar("RPMEVTAJCUS");
		}
		#endregion

		#region Tempo de serviço
		private static DateTime getDat(SYRELINField cpo)
		{
			if (cpo.Value == null) return DateTime.MinValue;
			string s = cpo.Value.ToString().Trim();
			if (s.Equals("") || s.StartsWith("01/01/0001")) return DateTime.MinValue;
			return comum.Funcoes.StrToDateDef(s, DateTime.MinValue);
		}

		private static DateTime getDtCompet(string compet)
		{
			string c = Componentes.SYRELIN.Bases.Funcao.soNumero(compet);
			if (c.Length < 6) return DateTime.MinValue;
			int mes = 0, ano = 0;
			int.TryParse(c.Substring(0, 2), out mes);
			int.TryParse(c.Substring(2, 4), out ano);
			if (mes < 1 || mes > 12 || ano < 1) return DateTime.MinValue;
			return new DateTime(ano, mes, 1);
		}

		/// <summary>
		/// Quantidade de meses de serviço até dtRef (ou até a demissão, se anterior). Conta o mês
		/// quando há 15 dias ou mais. ehDecimo conta no ano de dtRef (avos de 13º, até 12);
		/// doPerAquis conta desde o início do período aquisitivo, senão desde a admissão.
		/// apuraFaltas grava em QTD_DESC_FALT os meses do ano com 15 faltas ou mais.
		/// O resultado fica em QTD_MES_DEC até ser retirado.
		/// </summary>
		public int getQtdMesServ(DateTime dtRef, bool ehDecimo, bool apuraFaltas, bool doPerAquis)
		{
			string vlrVar = getVlrVar("QTD_MES_DEC");
			if (vlrVar != null) return comum.Funcoes.StrToIntDef(vlrVar, 0);

			DateTime ini = getDat(admissao);
			if (doPerAquis && getDat(perAquis) > DateTime.MinValue) ini = getDat(perAquis);
			DateTime fim = dtRef.Date;
			DateTime dem = getDat(demissao);
			if (dem > DateTime.MinValue && dem < fim) fim = dem;

			int qtd = 0;
			if (ehDecimo)
			{
				DateTime iniAno = new DateTime(dtRef.Year, 1, 1);
				if (ini < iniAno) ini = iniAno;
				for (int mes = 1; mes <= 12; mes++)
				{
					DateTime pDia = new DateTime(dtRef.Year, mes, 1);
					DateTime uDia = pDia.AddMonths(1).AddDays(-1);
					DateTime a = ini > pDia ? ini : pDia;
					DateTime b = fim < uDia ? fim : uDia;
					if (b >= a && (b - a).Days + 1 >= 15) qtd++;
				}
				if (apuraFaltas) setVlrVar("QTD_DESC_FALT", getMesesFaltas(dtRef.Year, fim).ToString());
			}
			else if (ini > DateTime.MinValue && fim >= ini)
			{
				DateTime aux = ini;
				while (aux.AddMonths(1).AddDays(-1) <= fim)
				{
					qtd++;
					aux = ini.AddMonths(qtd);
				}
				if ((fim - aux).Days + 1 >= 15) qtd++;
			}
			setVlrVar("QTD_MES_DEC", qtd.ToString());
			return qtd;
		}

		/// <summary>
		/// Meses do ano (até dtFim) em que as faltas (evento vinculado 30) das folhas normais somam
		/// 15 dias ou mais.
		/// </summary>
		private int getMesesFaltas(int ano, DateTime dtFim)
		{
			DataTable tbl = utils.getTblParam("select F.MES_FOLHA, sum(IT.QUANT_EVENT) as QTDE from ITENS_RESUMO IT " +
				"join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
				"join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
				"where RF.CODIG_VINCU = @p0 and F.TIPO_FOLHA = '1' and F.MES_FOLHA like @p1 and TP.EVVIN_TIPEV = 30 group by F.MES_FOLHA",
				codVincul.Value.ToString(), "%" + ano.ToString());
			int qtd = 0;
			foreach (DataRow dr in tbl.Rows)
			{
				DateTime cpt = getDtCompet(dr["MES_FOLHA"].ToString());
				if (cpt > dtFim) continue;
				if (comum.Funcoes.StrToCurrDef(dr["QTDE"].ToString(), 0) >= 15) qtd++;
			}
			tbl.Dispose();
			return qtd;
		}

		/// <summary>
		/// Anos de serviço completos até o fim da competência (ou a demissão). A data inicial é
		/// dtIniForm (dd/MM/yyyy) quando dada; senão a data base do triênio nas fórmulas com divisor
		/// (QTANSVd), a data base da progressão para o vencimento (evento 1), e a admissão (ou a posse)
		/// nos demais casos.
		/// </summary>
		public double getQtdAnServ(string compet, int chavEvtVin, string dtIniForm, bool comDivisor)
		{
			DateTime dtIni = DateTime.MinValue;
			if (dtIniForm != null && !dtIniForm.Trim().Equals(""))
				dtIni = comum.Funcoes.StrToDateDef(dtIniForm, DateTime.MinValue);
			if (dtIni == DateTime.MinValue && comDivisor) dtIni = getDat(dtTrien);
			if (dtIni == DateTime.MinValue && chavEvtVin == 1) dtIni = getDat(dtProgr);
			if (dtIni == DateTime.MinValue) dtIni = getDat(admissao);
			if (dtIni == DateTime.MinValue) dtIni = getDat(posse);
			if (dtIni == DateTime.MinValue) return 0;

			DateTime dtFim = getDtCompet(compet);
			if (dtFim == DateTime.MinValue) dtFim = Componentes.SYRELIN.Bases.Funcao.getData(ExecBco);
			else dtFim = dtFim.AddMonths(1).AddDays(-1);
			DateTime dem = getDat(demissao);
			if (dem > DateTime.MinValue && dem < dtFim) dtFim = dem;
			if (dtFim < dtIni) return 0;

			int anos = dtFim.Year - dtIni.Year;
			if (dtIni.AddYears(anos) > dtFim) anos--;
			return anos;
		}
		#endregion

		#region Bases de 13º, férias e afastamentos
		/// <summary>
		/// Itens das folhas normais do vínculo entre as competências cptIni e cptFim (inclusive),
		/// com as colunas de incidência do tipo de evento.
		/// </summary>
		private DataTable getItensFolNorm(DateTime cptIni, DateTime cptFim)
		{
			List<object> valores = new List<object>();
			valores.Add(codVincul.Value.ToString());
			string lstCpt = "";
			for (DateTime cpt = cptIni; cpt <= cptFim; cpt = cpt.AddMonths(1))
			{
				lstCpt += "@p" + valores.Count.ToString() + ", ";
				valores.Add(cpt.ToString("MMyyyy"));
			}
			if (lstCpt.Equals("")) lstCpt = "'', ";
			DataTable tbl = utils.getTblParam("select F.MES_FOLHA, IT.CODIG_EVENT, TP.DESCR_TIPEV, IT.TIPO_EVENT, IT.QUANT_EVENT, IT.VALOR_EVENT, " +
				"TP.EVVIN_TIPEV, TP.CALCU_DECIM, TP.CALCU_FERIA, TP.APLIC_PREVI from ITENS_RESUMO IT " +
				"join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
				"join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
				"where RF.CODIG_VINCU = @p0 and F.TIPO_FOLHA = '1' and F.MES_FOLHA in (" + lstCpt.Remove(lstCpt.Length - 2) + ") order by F.MES_FOLHA, IT.CODIG_EVENT",
				valores.ToArray());
			tbl.Columns.Add("CPT_ORDEM", typeof(DateTime));
			foreach (DataRow dr in tbl.Rows)
				dr["CPT_ORDEM"] = getDtCompet(dr["MES_FOLHA"].ToString());
			return tbl;
		}

		/// <summary>
		/// Base de cada competência: vantagens com a incidência "1" menos descontos com a incidência
		/// "2" (que reduzem a base). Os itens usados vão para o log.
		/// </summary>
		private SortedDictionary<DateTime, double> getBasesMes(DataTable itens, string colIncid, DataTable log)
		{
			SortedDictionary<DateTime, double> bases = new SortedDictionary<DateTime, double>();
			foreach (DataRow dr in itens.Rows)
			{
				if (("," + evtsForaBase + ",").Contains("," + dr["EVVIN_TIPEV"].ToString() + ",")) continue;
				double vlr = comum.Funcoes.StrToCurrDef(dr["VALOR_EVENT"].ToString(), 0);
				bool ehVant = dr["TIPO_EVENT"].ToString().Equals("V");
				if (ehVant && !dr[colIncid].ToString().Equals("1")) continue;
				if (!ehVant && !dr[colIncid].ToString().Equals("2")) continue;
				if (!ehVant) vlr = -vlr;
				DateTime cpt = (DateTime)dr["CPT_ORDEM"];
				if (!bases.ContainsKey(cpt)) bases[cpt] = 0;
				bases[cpt] += vlr;
				addLog(log, cpt.ToString("MM/yyyy"), dr["CODIG_EVENT"].ToString(), dr["DESCR_TIPEV"].ToString(), dr["TIPO_EVENT"].ToString(), vlr);
			}
			return bases;
		}

		private static DataTable novoLog()
		{
			DataTable log = new DataTable("LOG");
			log.Columns.Add("COMPET");
			log.Columns.Add("CODIG_EVENT");
			log.Columns.Add("DESCR_EVENT");
			log.Columns.Add("TIPO_EVENT");
			log.Columns.Add("VALOR");
			return log;
		}

		private static void addLog(DataTable log, string compet, string codEvt, string descr, string tipo, double valor)
		{
			DataRow r = log.NewRow();
			r["COMPET"] = compet;
			r["CODIG_EVENT"] = codEvt;
			r["DESCR_EVENT"] = descr;
			r["TIPO_EVENT"] = tipo;
			r["VALOR"] = Math.Round(valor, 2).ToString("0.00");
			log.Rows.Add(r);
		}

		/// <summary>
		/// Guarda o log da última base calculada na memória da tela principal (Folha.getTitLog13).
		/// </summary>
		private static void gravLog(DataTable log)
		{
			if (infoBD.frmPrin != null)
				infoBD.frmPrin.addXMLMemor(Folha.getTitLog13(), comum.Funcoes.getXMLTbl(log));
			log.Dispose();
		}

		/// <summary>
		/// Base a partir das folhas normais: sem média, a base da última competência com folha até
		/// cptFim; com média, a soma das bases dividida por qtdMedia (ou pelas competências com folha).
		/// Sem folha, o salário base do mês pelo cargo.
		/// </summary>
		private double calcBase(DateTime cptIni, DateTime cptFim, bool media, int qtdMedia, string colIncid, string titulo)
		{
			DataTable log = novoLog();
			DataTable itens = getItensFolNorm(cptIni, cptFim);
			SortedDictionary<DateTime, double> bases = getBasesMes(itens, colIncid, log);
			itens.Dispose();
			double ret = 0;
			if (bases.Count == 0)
			{
				Cargo cg = new Cargo();
				ret = cg.getSalBasMens(this, cptFim, false, false, 0);
				addLog(log, cptFim.ToString("MM/yyyy"), "", "SALARIO BASE (SEM FOLHA NO PERIODO)", "V", ret);
			}
			else if (!media)
			{
				DateTime ult = DateTime.MinValue;
				foreach (DateTime cpt in bases.Keys) ult = cpt;
				ret = bases[ult];
			}
			else
			{
				foreach (double vlr in bases.Values) ret += vlr;
				int div = qtdMedia > 0 ? qtdMedia : bases.Count;
				ret = ret / div;
			}
			ret = Math.Round(ret, 2);
			if (ret < 0) ret = 0;
			addLog(log, cptFim.ToString("MM/yyyy"), "", titulo + (media ? " (MEDIA)" : ""), "", ret);
			gravLog(log);
			return ret;
		}

		/// <summary>
		/// Base do 13º da competência (MM/yyyy), pelos eventos com CALCU_DECIM. Com média, a média das
		/// bases do ano pelos meses de serviço. Guardada em BASE_DECIMO até ser retirada.
		/// </summary>
		public double getBaseDecim(string compet, bool media, int chavEvtVin)
		{
			string chav = Componentes.SYRELIN.Bases.Funcao.soNumero(compet) + (media ? "M" : "") + "_" + chavEvtVin.ToString();
			string vlrVar = getVlrVar("BASE_DECIMO");
			if (vlrVar != null && chav.Equals(getVlrVar("BASE_DECIMO_CHAVE")))
				return comum.Funcoes.StrToCurrDef(vlrVar, 0);

			DateTime cpt = getDtCompet(compet);
			if (cpt == DateTime.MinValue) return 0;
			int qtdMeses = 0;
			if (media) qtdMeses = getQtdMesServ(cpt.AddMonths(1).AddDays(-1), true, false, false);
			double ret = calcBase(new DateTime(cpt.Year, 1, 1), cpt, media, qtdMeses, "CALCU_DECIM", "BASE DO 13 SALARIO");
			if (ret > 0)
			{
				setVlrVar("BASE_DECIMO", ret.ToString());
				setVlrVar("BASE_DECIMO_CHAVE", chav);
			}
			return ret;
		}

		/// <summary>
		/// Base de férias da competência (MM/yyyy), pelos eventos com CALCU_FERIA. Com média, a média
		/// das bases dos doze meses até a competência.
		/// </summary>
		public double getBaseFeria(string compet, bool media, int chavEvtVin)
		{
			string chav = Componentes.SYRELIN.Bases.Funcao.soNumero(compet) + (media ? "M" : "") + "_" + chavEvtVin.ToString();
			string vlrVar = getVlrVar("BASE_FERIAS");
			if (vlrVar != null && chav.Equals(getVlrVar("BASE_FERIAS_CHAVE")))
				return comum.Funcoes.StrToCurrDef(vlrVar, 0);

			DateTime cpt = getDtCompet(compet);
			if (cpt == DateTime.MinValue) return 0;
			double ret = calcBase(cpt.AddMonths(-11), cpt, media, 0, "CALCU_FERIA", "BASE DE FERIAS");
			if (ret > 0)
			{
				setVlrVar("BASE_FERIAS", ret.ToString());
				setVlrVar("BASE_FERIAS_CHAVE", chav);
			}
			return ret;
		}

		/// <summary>
		/// Total de um evento vinculado pago ao vínculo nas folhas do ano, fora a folha chavFolha.
		/// </summary>
		private double getTotEvtAno(string ano, int chavFolha, int evtVinc)
		{
			DataTable tbl = utils.getTblParam("select sum(IT.VALOR_EVENT) from ITENS_RESUMO IT " +
				"join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
				"join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
				"where RF.CODIG_VINCU = @p0 and F.MES_FOLHA like @p1 and F.CODIG_FOLHA <> @p2 and TP.EVVIN_TIPEV = @p3",
				codVincul.Value.ToString(), "%" + Componentes.SYRELIN.Bases.Funcao.soNumero(ano), chavFolha, evtVinc);
			double ret = 0;
			if (tbl.Rows.Count > 0) ret = comum.Funcoes.StrToCurrDef(tbl.Rows[0][0].ToString(), 0);
			tbl.Dispose();
			return ret;
		}

		/// <summary>
		/// Adiantamento de 13º (evento 16) pago no ano em outras folhas, menos o que já foi descontado
		/// (evento 21) nelas.
		/// </summary>
		public double getAntDecim(string ano, int chavFolha)
		{
			double ret = getTotEvtAno(ano, chavFolha, 16) - getTotEvtAno(ano, chavFolha, 21);
			return ret > 0 ? Math.Round(ret, 2) : 0;
		}

		/// <summary>
		/// 13º salário (evento 11) já pago no ano em outras folhas.
		/// </summary>
		public double getQuitDecim(string ano, int chavFolha)
		{
			return Math.Round(getTotEvtAno(ano, chavFolha, 11), 2);
		}

		/// <summary>
		/// Remuneração base do afastamento: a gravada no afastamento (ou num afastamento do vínculo na
		/// competência); senão a remuneração com incidência de previdência da última folha normal antes
		/// do afastamento; sem folha, o salário base do mês.
		/// </summary>
		public double getRemAfast(Afastamento afast, string compet)
		{
			if (afast != null)
			{
				double rem = comum.Funcoes.StrToCurrDef(afast.RemBase.Value.ToString(), 0);
				if (rem > 0) return rem;
			}
			DateTime cpt = getDtCompet(compet);
			if (cpt == DateTime.MinValue) cpt = Componentes.SYRELIN.Bases.Funcao.getData(ExecBco);
			cpt = new DateTime(cpt.Year, cpt.Month, 1);
			DateTime dtIni = cpt;
			if (afast != null && getDat(afast.Inicio) > DateTime.MinValue)
				dtIni = new DateTime(getDat(afast.Inicio).Year, getDat(afast.Inicio).Month, 1);
			else
			{
				DataTable af = utils.getTblParam("select AF.INICI_MATER, AF.REMBS_AFAST from AFAST_MATERNIDADE AF where AF.CODIG_VINCU = @p0 " +
					"and AF.INICI_MATER <= @p1 and AF.FINAL_MATER >= @p2 order by AF.INICI_MATER desc",
					codVincul.Value.ToString(), cpt.AddMonths(1).AddDays(-1), cpt);
				if (af.Rows.Count > 0)
				{
					double rem = comum.Funcoes.StrToCurrDef(af.Rows[0]["REMBS_AFAST"].ToString(), 0);
					DateTime ini = comum.Funcoes.StrToDateDef(af.Rows[0]["INICI_MATER"].ToString(), cpt);
					af.Dispose();
					if (rem > 0) return rem;
					dtIni = new DateTime(ini.Year, ini.Month, 1);
				}
				else af.Dispose();
			}

			DataTable itens = getItensFolNorm(dtIni.AddMonths(-12), dtIni.AddMonths(-1));
			double ret = 0;
			DateTime cptUlt = DateTime.MinValue;
			foreach (DataRow dr in itens.Rows)
				if ((DateTime)dr["CPT_ORDEM"] > cptUlt) cptUlt = (DateTime)dr["CPT_ORDEM"];
			foreach (DataRow dr in itens.Rows)
			{
				if ((DateTime)dr["CPT_ORDEM"] != cptUlt) continue;
				double vlr = comum.Funcoes.StrToCurrDef(dr["VALOR_EVENT"].ToString(), 0);
				if (dr["TIPO_EVENT"].ToString().Equals("V"))
				{
					if (dr["APLIC_PREVI"].ToString().Equals("1")) ret += vlr;
				}
				else if (dr["APLIC_PREVI"].ToString().Equals("2")) ret -= vlr;
			}
			itens.Dispose();
			if (ret <= 0)
			{
				Cargo cg = new Cargo();
				ret = cg.getSalBasMens(this, dtIni, false, false, 0);
			}
			return Math.Round(ret, 2);
		}

		/// <summary>
		/// Salário base pago na folha normal da competência (eventos vinculados 1, 2 e 74), com a
		/// quantidade (dias, ou horas do horista) em qtdDias. Sem folha na competência, o salário do
		/// cargo (ou da função, com daFuncao) no mês, pela função e nível atuais do objeto.
		/// </summary>
		public double getUltSBFolh(string compet, ref double qtdDias, bool daFuncao)
		{
			DataTable tbl = utils.getTblParam("select IT.QUANT_EVENT, IT.VALOR_EVENT from ITENS_RESUMO IT " +
				"join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
				"join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
				"where RF.CODIG_VINCU = @p0 and F.TIPO_FOLHA = '1' and F.MES_FOLHA = @p1 and TP.EVVIN_TIPEV in (1, 2, 74)",
				codVincul.Value.ToString(), Componentes.SYRELIN.Bases.Funcao.soNumero(compet));
			double ret = 0;
			qtdDias = 0;
			foreach (DataRow dr in tbl.Rows)
			{
				ret += comum.Funcoes.StrToCurrDef(dr["VALOR_EVENT"].ToString(), 0);
				qtdDias += comum.Funcoes.StrToCurrDef(dr["QUANT_EVENT"].ToString(), 0);
			}
			tbl.Dispose();
			if (ret == 0)
			{
				DateTime cpt = getDtCompet(compet);
				if (cpt == DateTime.MinValue) cpt = Componentes.SYRELIN.Bases.Funcao.getData(ExecBco);
				Cargo cg = new Cargo();
				ret = cg.getSalBasMens(this, new DateTime(cpt.Year, cpt.Month, 1), daFuncao, false, 0);
				qtdDias = horista.Value.ToString().Equals("1") ? comum.Funcoes.StrToCurrDef(horaMes.Value.ToString(), 0) : 30;
			}
			return Math.Round(ret, 2);
		}
		#endregion

		#region Propriedades
		public StrSYRELINField CodVincul { get { return codVincul; } set { codVincul = value; } }
		public IntSYRELINField ChavServi { get { return chavServi; } set { chavServi = value; } }
		public IntSYRELINField Secretaria { get { return secretaria; } set { secretaria = value; } }
		public IntSYRELINField Setor { get { return setor; } set { setor = value; } }
		public IntSYRELINField Secao { get { return secao; } set { secao = value; } }
		public IntSYRELINField Cargo { get { return cargo; } set { cargo = value; } }
		public IntSYRELINField Funcao { get { return funcao; } set { funcao = value; } }
		public IntSYRELINField Nivel { get { return nivel; } set { nivel = value; } }
		public CharSYRELINField Situacao { get { return situacao; } set { situacao = value; } }
		public DateTimeSYRELINField Admissao { get { return admissao; } set { admissao = value; } }
		public DateTimeSYRELINField Posse { get { return posse; } set { posse = value; } }
		public DateTimeSYRELINField Demissao { get { return demissao; } set { demissao = value; } }
		public DateTimeSYRELINField PerAquis { get { return perAquis; } set { perAquis = value; } }
		public DateTimeSYRELINField DtTrien { get { return dtTrien; } set { dtTrien = value; } }
		public DateTimeSYRELINField FimContr { get { return fimContr; } set { fimContr = value; } }
		public CharSYRELINField Horista { get { return horista; } set { horista = value; } }
		public DoubSYRELINField HoraMes { get { return horaMes; } set { horaMes = value; } }
		public CharSYRELINField TipPrevid { get { return tipPrevid; } set { tipPrevid = value; } }
		public CharSYRELINField SalFamAut { get { return salFamAut; } set { salFamAut = value; } }
		public CharSYRELINField TrienAut { get { return trienAut; } set { trienAut = value; } }
		public CharSYRELINField QuinqAut { get { return quinqAut; } set { quinqAut = value; } }
		public CharSYRELINField PerAquisMan { get { return perAquisMan; } set { perAquisMan = value; } }
		public CharSYRELINField EhVincPrinc { get { return ehVincPrinc; } set { ehVincPrinc = value; } }
		public CharSYRELINField ProfCD { get { return profCD; } set { profCD = value; } }
		public CharSYRELINField AposEspec { get { return aposEspec; } set { aposEspec = value; } }
		public IntSYRELINField QtdProgres { get { return qtdProgres; } set { qtdProgres = value; } }
		public IntSYRELINField QtdVale { get { return qtdVale; } set { qtdVale = value; } }
		public DoubSYRELINField SalBasPadr { get { return salBasPadr; } set { salBasPadr = value; } }
		public DoubSYRELINField DescSalBas { get { return descSalBas; } set { descSalBas = value; } }
		public DoubSYRELINField TotOutVc { get { return totOutVc; } set { totOutVc = value; } }
		public StrSYRELINField RecESocial { get { return recESocial; } set { recESocial = value; } }
		public IntSYRELINField CarVinc { get { return carVinc; } set { carVinc = value; } }
		public IntSYRELINField SetVinc { get { return setVinc; } set { setVinc = value; } }
		public ServiVinculExtra SvExtra { get { return svExtra; } set { svExtra = value; } }
		#endregion
	}
}
