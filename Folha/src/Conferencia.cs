/*
 * Builds payroll and registry check reports. Each public method asks for a period or a competence,
 * then runs a query whose @p0 and @p1 placeholders line up with the values passed after the SQL.
 * Whenever Empresa.WherUsuar is not empty it is appended as an extra filter. The result is either
 * printed through imprime, after fmtDatas turns date columns into text, or pivoted in memory into
 * a new DataTable and shown in frmTesteTBL. All helpers are static and the class keeps no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;

namespace Folha
{
	/// <summary>
	/// Relatórios e consultas de conferência do cadastro e da folha: afastamentos, faltas,
	/// atestados, horas extras, rescisões, admissões por cargo e a conferência dos eventos por
	/// servidor. Cada um pede o período (ou a competência) ao usuário.
	/// </summary>
	public class Conferencia
	{
		/// <summary>
		/// Expects the queried table to be aliased X and to carry CODIG_VINCU. Leading and trailing
		/// spaces let it sit between the from table and the next join or where.
		/// </summary>
		private const string fromVinc = " join SERVI_VINCU SV on X.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI ";

		public Conferencia()
		{
		}

		#region Auxiliares
		/// <summary>
		/// Pede o período ao usuário; false quando cancelado ou inválido.
		/// </summary>
		private static bool pedePeriodo(string assunto, ref DateTime dtIni, ref DateTime dtFim)
		{
			DateTime hoje = DateTime.Now;
			// The suggested start is the first day of the current month. An empty answer is taken
			// as cancel.
			string txt = utils.inputQuery(assunto + " - data inicial:", new DateTime(hoje.Year, hoje.Month, 1).ToString("dd/MM/yyyy"));
			if (txt.Equals("")) return false;
			if (!Componentes.SYRELIN.Bases.Funcao.valData(txt))
			{
				Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Data inválida!");
				return false;
			}
			// dtIni is overwritten here even when the end date is later rejected, so callers must
			// rely on the return value, not on the ref values.
			dtIni = comum.Funcoes.StrToDate(txt);
			// The suggested end is one month after the start less a day. The 1st of a month gives
			// that month's last day, but the 15th gives the 14th of the next month.
			txt = utils.inputQuery(assunto + " - data final:", dtIni.AddMonths(1).AddDays(-1).ToString("dd/MM/yyyy"));
			if (txt.Equals("")) return false;
			if (!Componentes.SYRELIN.Bases.Funcao.valData(txt))
			{
				Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Data inválida!");
				return false;
			}
			dtFim = comum.Funcoes.StrToDate(txt);
			// Equal dates pass, so a one-day period is allowed.
			if (dtFim < dtIni)
			{
				Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("A data final é anterior à inicial!");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Pede a competência (MM/yyyy); "" quando cancelada ou inválida.
		/// </summary>
		private static string pedeCompet(string assunto)
		{
			string txt = utils.inputQuery(assunto + " - competência (MM/aaaa):", DateTime.Now.ToString("MM/yyyy"));
			if (txt.Equals("")) return "";
			// The month is checked by prefixing day 01 and validating it as a full date, so a
			// month above 12 or free text fails.
			if (!Componentes.SYRELIN.Bases.Funcao.valData("01/" + txt))
			{
				Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Competência inválida!");
				return "";
			}
			// Returns the reparsed date formatted as MM/yyyy rather than the raw text, so callers
			// always get the same shape before soNumero strips it to digits.
			return comum.Funcoes.StrToDate("01/" + txt).ToString("MM/yyyy");
		}

		private static ColReport col(string campo, string titulo, int tam, char alin, bool valor)
		{
			// tam is the column width, alin the alignment letter (L or R in this class) and valor
			// marks a money column. Every column gets a one-space prefix.
			ColReport c = new ColReport();
			c.FieldName = campo;
			c.Display = titulo;
			c.Tamanho = tam;
			c.AlinAbrev = alin;
			c.Currency = valor;
			c.EspAntes = " ";
			return c;
		}

		/// <summary>
		/// Datas das colunas indicadas passam a dd/MM/yyyy.
		/// </summary>
		private static void fmtDatas(DataTable tbl, params string[] cols)
		{
			foreach (string c in cols)
			{
				// Missing columns are skipped silently, so a caller may list columns the query
				// does not return.
				if (!tbl.Columns.Contains(c)) continue;
				// A column's DataType cannot change once the table holds rows, so the text goes
				// into a new string column that then takes the old column's name and place.
				DataColumn nova = new DataColumn(c + "_TXT", typeof(string));
				tbl.Columns.Add(nova);
				foreach (DataRow dr in tbl.Rows)
				{
					DateTime dt = comum.Funcoes.StrToDateDef(dr[c].ToString(), DateTime.MinValue);
					// Any value StrToDateDef cannot read falls back to MinValue and is written as
					// empty text.
					dr[nova] = dt == DateTime.MinValue ? "" : dt.ToString("dd/MM/yyyy");
				}
				// The ordinal is read before Remove. After the rename, SetOrdinal puts the text
				// column back where the date column was, so column order stays the same.
				int pos = tbl.Columns[c].Ordinal;
				tbl.Columns.Remove(c);
				nova.ColumnName = c;
				nova.SetOrdinal(pos);
			}
		}

		private static void imprime(string titulo, string subTitulo, DataTable tbl, ColReport[] cols, Grupo grupo, ColReport[] soma, bool grafico)
		{
			// An empty result only shows a message; no report object is created.
			if (tbl.Rows.Count == 0)
			{
				Componentes.SYRELIN.Bases.Funcao.msgInfoSimpl("Nenhum registro encontrado para o período informado.");
				return;
			}
			RPMReport relat = new RPMReport("", false);
			// The output mode is chosen only by the grafico flag.
			relat.TipImpr = grafico ? '2' : '1';
			// With a group, a blank third title line is added under the two given lines.
			if (grupo != null)
				relat.LinTitulo = new string[] { titulo + "RPMCF79-L|", subTitulo + "RPMCF79-L|", "" };
			else
				relat.LinTitulo = new string[] { titulo + "RPMCF79-L|", subTitulo + "RPMCF79-L|" };
			relat.relBasico(tbl, cols, grupo, soma, "");
		}
		#endregion

		#region Afastamentos
		private static void impAfast(string titulo, string wher, DateTime dtIni, DateTime dtFim, bool grafico)
		{
			// wher may use @p0 and @p1, which receive dtIni and dtFim. The left join keeps
			// absences whose type has no TIPOAFASTAM row, showing an empty description.
			DataTable tbl = utils.getTblParam("select X.CODIG_VINCU, S.NOMES_SERVI, TA.DESCR_TIPAF, X.INICI_MATER, X.FINAL_MATER, X.DATA_APEND " +
				"from AFAST_MATERNIDADE X" + fromVinc + "left join TIPOAFASTAM TA on X.TIPOS_AFAST = TA.CODIG_TIPAF where " + wher +
				(Empresa.WherUsuar.Equals("") ? "" : " and " + Empresa.WherUsuar) +
				" order by S.NOMES_SERVI, X.INICI_MATER", dtIni, dtFim);
			// Dates become dd/MM/yyyy text before the report columns are laid out.
			fmtDatas(tbl, "INICI_MATER", "FINAL_MATER", "DATA_APEND");
			ColReport[] cols = { col("CODIG_VINCU", "Matricula", 10, 'L', false), col("NOMES_SERVI", "Nome", 28, 'L', false),
				col("DESCR_TIPAF", "Afastamento", 16, 'L', false), col("INICI_MATER", "Inicio", 11, 'L', false),
				col("FINAL_MATER", "Fim", 11, 'L', false) };
			imprime(titulo, "Periodo: " + dtIni.ToString("dd/MM/yyyy") + " a " + dtFim.ToString("dd/MM/yyyy"), tbl, cols, null, null, grafico);
			tbl.Dispose();
		}

		/// <summary>
		/// Afastamentos que alcançam a competência informada.
		/// </summary>
		public void afastCompet(bool grafico)
		{
			string cpt = pedeCompet("Afastamentos na competência");
			if (cpt.Equals("")) return;
			DateTime dtIni = comum.Funcoes.StrToDate("01/" + cpt);
			// This is an overlap test. An absence counts if it starts on or before the last day of
			// the month and ends on or after the first, so one spanning the whole month is listed
			// too. A row with a null FINAL_MATER fails the SQL comparison and is left out.
			impAfast("RELACAO DE AFASTAMENTOS DA COMPETENCIA " + cpt, "X.INICI_MATER <= @p1 and X.FINAL_MATER >= @p0",
				dtIni, dtIni.AddMonths(1).AddDays(-1), grafico);
		}

		/// <summary>
		/// Afastamentos iniciados no período.
		/// </summary>
		public void afastPerInic(bool grafico)
		{
			// Both dates start at MinValue only to satisfy ref. When pedePeriodo returns true it
			// has assigned both.
			DateTime dtIni = DateTime.MinValue, dtFim = DateTime.MinValue;
			if (!pedePeriodo("Afastamentos iniciados no período", ref dtIni, ref dtFim)) return;
			// Only the start of the absence is tested here, unlike afastCompet, which tests
			// overlap.
			impAfast("RELACAO DE AFASTAMENTOS INICIADOS NO PERIODO", "X.INICI_MATER between @p0 and @p1", dtIni, dtFim, grafico);
		}

		/// <summary>
		/// Afastamentos lançados (data de inclusão) no período.
		/// </summary>
		public void afastPerApp(bool grafico)
		{
			DateTime dtIni = DateTime.MinValue, dtFim = DateTime.MinValue;
			if (!pedePeriodo("Afastamentos lançados no período", ref dtIni, ref dtFim)) return;
			// Filters on the entry date DATA_APEND, so an absence starting in another month is
			// listed if it was entered in the period.
			impAfast("RELACAO DE AFASTAMENTOS LANCADOS NO PERIODO", "X.DATA_APEND between @p0 and @p1", dtIni, dtFim, grafico);
		}
		#endregion

		/// <summary>
		/// Admissões por função em cada ano do período, com o total por função.
		/// </summary>
		public void evolADMPorCarg()
		{
			// The suggested start year is four years back, so the default range spans five years
			// including the current one.
			string txt = utils.inputQuery("Evolução das admissões - ano inicial:", (DateTime.Now.Year - 4).ToString());
			int anoIni = comum.Funcoes.StrToIntDef(txt, 0);
			// Empty or non-numeric answers give 0 and end here silently.
			if (anoIni <= 0) return;
			txt = utils.inputQuery("Evolução das admissões - ano final:", DateTime.Now.Year.ToString());
			int anoFim = comum.Funcoes.StrToIntDef(txt, 0);
			// An end year before the start ends without a message, and no wait indicator has been
			// opened yet.
			if (anoFim < anoIni) return;
			utils.inicParada("Aguarde, buscando as admissões...");
			// The range covers whole years, from the 1st of January of anoIni to the 31st of
			// December of anoFim.
			DataTable adm = utils.getTblParam("select SV.FUNCA_SERVI, FC.DESCR_CARGO, SV.DTADM_SERVI from SERVI_VINCU SV " +
				"join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO where SV.DTADM_SERVI between @p0 and @p1" +
				(Empresa.WherUsuar.Equals("") ? "" : " and " + Empresa.WherUsuar),
				new DateTime(anoIni, 1, 1), new DateTime(anoFim, 12, 31));
			DataTable tbl = new DataTable("EVOLUCAO");
			tbl.Columns.Add("CODIGO");
			tbl.Columns.Add("CARGO");
			// One int column per year, named by the year as text, followed by the total.
			for (int ano = anoIni; ano <= anoFim; ano++) tbl.Columns.Add(ano.ToString(), typeof(int));
			tbl.Columns.Add("TOTAL", typeof(int));
			foreach (DataRow dr in adm.Rows)
			{
				// Admissions whose date cannot be read are skipped, not counted.
				DateTime dt = comum.Funcoes.StrToDateDef(dr["DTADM_SERVI"].ToString(), DateTime.MinValue);
				if (dt == DateTime.MinValue) continue;
				// Finds the row for this function code. A new row gets every year counter and the
				// total set to zero, so the int casts below never meet DBNull.
				DataRow lin = utils.getLinhaTBL(tbl, "CODIGO", dr["FUNCA_SERVI"].ToString());
				if (lin == null)
				{
					lin = tbl.NewRow();
					lin["CODIGO"] = dr["FUNCA_SERVI"].ToString();
					lin["CARGO"] = dr["DESCR_CARGO"].ToString();
					for (int ano = anoIni; ano <= anoFim; ano++) lin[ano.ToString()] = 0;
					lin["TOTAL"] = 0;
					tbl.Rows.Add(lin);
				}
				// dt.Year lies between anoIni and anoFim because the query limits admissions to
				// that range, so the year column exists.
				lin[dt.Year.ToString()] = (int)lin[dt.Year.ToString()] + 1;
				lin["TOTAL"] = (int)lin["TOTAL"] + 1;
			}
			adm.Dispose();
			// Sorting needs a DefaultView copy, because the table's own rows keep insertion order.
			tbl.DefaultView.Sort = "CARGO";
			DataTable ord = tbl.DefaultView.ToTable();
			// The wait indicator closes before the modal grid opens.
			utils.finalParada();
			frmTesteTBL frm = new frmTesteTBL(ord);
			frm.Text = "Evolução das admissões por cargo de " + anoIni.ToString() + " a " + anoFim.ToString();
			frm.ShowDialog();
			frm.Dispose();
		}

		/// <summary>
		/// Servidores com faltas (evento vinculado 30) nas folhas da competência.
		/// </summary>
		public void funcFalta()
		{
			string cpt = pedeCompet("Servidores com faltas");
			if (cpt.Equals("")) return;
			// Sums quantity and value per bond, name and budget unit, so a servant appears once
			// per unit whatever the number of absence items in the month's payrolls. The
			// competence goes in as digits only, compared against MES_FOLHA.
			DataTable tbl = utils.getTblParam("select RF.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE, sum(IT.QUANT_EVENT) as QUANT_EVENT, sum(IT.VALOR_EVENT) as VALOR_EVENT " +
				"from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
				"join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
				"join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
				"where F.MES_FOLHA = @p0 and TP.EVVIN_TIPEV = 30" + (Empresa.WherUsuar.Equals("") ? "" : " and " + Empresa.WherUsuar) +
				" group by RF.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE order by S.NOMES_SERVI",
				Componentes.SYRELIN.Bases.Funcao.soNumero(cpt));
			ColReport[] cols = { col("CODIG_VINCU", "Matricula", 10, 'L', false), col("NOMES_SERVI", "Nome", 30, 'L', false),
				col("DESCR_SECRE", "Unid.Orcamentaria", 16, 'L', false), col("QUANT_EVENT", "Qtde", 7, 'R', true), col("VALOR_EVENT", "Valor", 11, 'R', true) };
			// Columns 3 and 4, quantity and value, are passed again as the columns to total. The
			// report is always printed in graphical mode.
			imprime("SERVIDORES COM FALTAS NA FOLHA", "Competencia: " + cpt, tbl, cols, null, new ColReport[] { cols[3], cols[4] }, true);
			tbl.Dispose();
		}

		/// <summary>
		/// Atestados com início no período.
		/// </summary>
		public void relAtest()
		{
			DateTime dtIni = DateTime.MinValue, dtFim = DateTime.MinValue;
			if (!pedePeriodo("Atestados no período", ref dtIni, ref dtFim)) return;
			// Only the start date must fall in the period. A certificate that began before it is
			// left out even if it runs into it.
			DataTable tbl = utils.getTblParam("select X.CODIG_VINCU, S.NOMES_SERVI, X.INICI_ATEST, X.FINAL_ATEST, X.CID_ATEST, X.MEDIC_ATEST " +
				"from ATESTADO X" + fromVinc + "where X.INICI_ATEST between @p0 and @p1" +
				(Empresa.WherUsuar.Equals("") ? "" : " and " + Empresa.WherUsuar) + " order by S.NOMES_SERVI, X.INICI_ATEST", dtIni, dtFim);
			// Both date columns become text before printing.
			fmtDatas(tbl, "INICI_ATEST", "FINAL_ATEST");
			ColReport[] cols = { col("CODIG_VINCU", "Matricula", 10, 'L', false), col("NOMES_SERVI", "Nome", 26, 'L', false),
				col("INICI_ATEST", "Inicio", 11, 'L', false), col("FINAL_ATEST", "Fim", 11, 'L', false),
				col("CID_ATEST", "CID", 6, 'L', false), col("MEDIC_ATEST", "Medico", 12, 'L', false) };
			// The report is always printed in graphical mode.
			imprime("RELACAO DE ATESTADOS", "Periodo: " + dtIni.ToString("dd/MM/yyyy") + " a " + dtFim.ToString("dd/MM/yyyy"), tbl, cols, null, null, true);
			tbl.Dispose();
		}

		/// <summary>
		/// Horas extras (eventos vinculados 12 e 13) da competência, por servidor ou agrupadas pelas
		/// colunas de cposGrupo (código e descrição, ex.: "SEC.CODIG_SECRE, SEC.DESCR_SECRE"); cpoChave
		/// é o nome da coluna de código do grupo.
		/// </summary>
		public void consHotExtrConf(string cposGrupo, string cpoChave)
		{
			string cpt = pedeCompet("Conferência de horas extras");
			if (cpt.Equals("")) return;
			// An empty cposGrupo falls back to one row per bond. Otherwise the text is spliced as
			// is into the select, group by and order by, so it must hold valid column expressions
			// from the joined tables.
			string cpos = cposGrupo.Trim().Equals("") ? "RF.CODIG_VINCU, S.NOMES_SERVI" : cposGrupo;
			// The query yields up to two rows per key, one for link 12 and one for link 13. The
			// loop below folds them into one row.
			DataTable tbl = utils.getTblParam("select " + cpos + ", TP.EVVIN_TIPEV, sum(IT.QUANT_EVENT) as QUANT_EVENT, sum(IT.VALOR_EVENT) as VALOR_EVENT " +
				"from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
				"join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
				"join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
				"join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO where F.MES_FOLHA = @p0 and TP.EVVIN_TIPEV in (12, 13)" +
				(Empresa.WherUsuar.Equals("") ? "" : " and " + Empresa.WherUsuar) +
				" group by " + cpos + ", TP.EVVIN_TIPEV order by " + cpos,
				Componentes.SYRELIN.Bases.Funcao.soNumero(cpt));
			// Uma linha por servidor/grupo, com as horas e valores de 50% e de 100%
			string chave = cpoChave.Trim().Equals("") ? "CODIG_VINCU" : cpoChave;
			DataTable res = new DataTable("HORAS_EXTRAS");
			// Copies every grouping column, but drops the link and the raw sums, which become the
			// four HORAS and VALOR columns.
			foreach (DataColumn c in tbl.Columns)
				if (!c.ColumnName.Equals("EVVIN_TIPEV") && !c.ColumnName.Equals("QUANT_EVENT") && !c.ColumnName.Equals("VALOR_EVENT"))
					res.Columns.Add(c.ColumnName);
			res.Columns.Add("HORAS_50", typeof(double));
			res.Columns.Add("VALOR_50", typeof(double));
			res.Columns.Add("HORAS_100", typeof(double));
			res.Columns.Add("VALOR_100", typeof(double));
			foreach (DataRow dr in tbl.Rows)
			{
				// chave must match the column name as the query returns it, without the table
				// alias. For example, CODIG_SECRE, not SEC.CODIG_SECRE. Otherwise reading
				// dr[chave] throws.
				DataRow lin = utils.getLinhaTBL(res, chave, dr[chave].ToString());
				if (lin == null)
				{
					lin = res.NewRow();
					foreach (DataColumn c in res.Columns)
						if (tbl.Columns.Contains(c.ColumnName)) lin[c.ColumnName] = dr[c.ColumnName];
					lin["HORAS_50"] = 0; lin["VALOR_50"] = 0; lin["HORAS_100"] = 0; lin["VALOR_100"] = 0;
					res.Rows.Add(lin);
				}
				// Link 12 goes to the _50 columns. Every other link goes to the _100 columns, and
				// the query limits those to 13.
				string suf = dr["EVVIN_TIPEV"].ToString().Equals("12") ? "_50" : "_100";
				// Sums are read back through text; StrToCurrDef gives 0 for a value it cannot
				// read.
				lin["HORAS" + suf] = (double)lin["HORAS" + suf] + comum.Funcoes.StrToCurrDef(dr["QUANT_EVENT"].ToString(), 0);
				lin["VALOR" + suf] = (double)lin["VALOR" + suf] + comum.Funcoes.StrToCurrDef(dr["VALOR_EVENT"].ToString(), 0);
			}
			tbl.Dispose();
			frmTesteTBL frm = new frmTesteTBL(res);
			frm.Text = "Horas extras da competência " + cpt;
			frm.ShowDialog();
			frm.Dispose();
		}

		/// <summary>
		/// Rescisões com data no período.
		/// </summary>
		public void impRescGraf()
		{
			DateTime dtIni = DateTime.MinValue, dtFim = DateTime.MinValue;
			if (!pedePeriodo("Rescisões no período", ref dtIni, ref dtFim)) return;
			// The left join keeps rescissions without a matching termination reason. Rows are
			// ordered by date, then by name.
			DataTable tbl = utils.getTblParam("select X.CODIG_VINCU, S.NOMES_SERVI, X.DATA_RESCI, D.DESCR_DESLIG, X.ULTRM_RESCI " +
				"from RESCISAO X" + fromVinc + "left join DESLIGAMENTO D on X.DESLI_RESCI = D.CODIG_DESLIG where X.DATA_RESCI between @p0 and @p1" +
				(Empresa.WherUsuar.Equals("") ? "" : " and " + Empresa.WherUsuar) + " order by X.DATA_RESCI, S.NOMES_SERVI", dtIni, dtFim);
			fmtDatas(tbl, "DATA_RESCI");
			ColReport[] cols = { col("CODIG_VINCU", "Matricula", 10, 'L', false), col("NOMES_SERVI", "Nome", 27, 'L', false),
				col("DATA_RESCI", "Data", 11, 'L', false), col("DESCR_DESLIG", "Motivo", 18, 'L', false), col("ULTRM_RESCI", "Ult.Remun.", 11, 'R', true) };
			imprime("RELACAO DE RESCISOES", "Periodo: " + dtIni.ToString("dd/MM/yyyy") + " a " + dtFim.ToString("dd/MM/yyyy"), tbl, cols, null, null, true);
			tbl.Dispose();
		}

		/// <summary>
		/// Conferência dos eventos por servidor: uma linha por matrícula e uma coluna por evento
		/// (valor). sqlItens é a consulta dos itens da folha (com RF.CODIG_VINCU, S.NOMES_SERVI,
		/// IT.CODIG_EVENT, TP.DESCR_TIPEV e IT.VALOR_EVENT); vazia, pede a competência e usa as
		/// folhas normais dela. tblEvtos limita as colunas aos eventos da sua coluna CODIG_EVENT.
		/// </summary>
		public void consCpoConf(string sqlItens, string wherPers, DataTable tblEvtos)
		{
			DataTable itens;
			string titulo;
			// Without a custom query, the user picks the month and the access filter is applied. A
			// supplied sqlItens runs exactly as given, with no filter added.
			if (sqlItens.Trim().Equals(""))
			{
				string cpt = pedeCompet("Conferência dos eventos por servidor");
				if (cpt.Equals("")) return;
				titulo = "Conferência dos eventos da competência " + cpt;
				itens = utils.getTblParam("select RF.CODIG_VINCU, S.NOMES_SERVI, IT.CODIG_EVENT, TP.DESCR_TIPEV, IT.TIPO_EVENT, IT.VALOR_EVENT " +
					"from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
					"join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
					"join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where F.MES_FOLHA = @p0 and F.TIPO_FOLHA = '1'" +
					(Empresa.WherUsuar.Equals("") ? "" : " and " + Empresa.WherUsuar) + " order by S.NOMES_SERVI",
					Componentes.SYRELIN.Bases.Funcao.soNumero(cpt));
			}
			else
			{
				titulo = "Conferência dos eventos por servidor";
				DataSet ds = infoBD.ObjConexao.getDataSet(sqlItens, ref infoBD.Conn);
				// A null DataSet ends the method quietly, before any wait indicator is shown.
				if (ds == null) return;
				itens = ds.Tables[0];
			}
			utils.inicParada("Aguarde, montando a conferência...");
			DataTable res = new DataTable("CONFERENCIA");
			res.Columns.Add("CODIG_VINCU");
			res.Columns.Add("NOMES_SERVI");
			// colEvt maps each event code to the column name it received, so a code keeps one
			// column even when two descriptions collide.
			Dictionary<string, string> colEvt = new Dictionary<string, string>();
			foreach (DataRow dr in itens.Rows)
			{
				string cod = dr["CODIG_EVENT"].ToString();
				// When a filter table is given, events absent from its CODIG_EVENT column are
				// skipped entirely, so they create neither a column nor a servant row.
				if (tblEvtos != null && utils.getLinhaTBL(tblEvtos, "CODIG_EVENT", cod) == null) continue;
				if (!colEvt.ContainsKey(cod))
				{
					// The column name is code-description. If another code already produced the
					// same name, underscores are appended until the name is unique.
					string nome = cod + "-" + dr["DESCR_TIPEV"].ToString();
					while (res.Columns.Contains(nome)) nome += "_";
					colEvt[cod] = nome;
					res.Columns.Add(nome, typeof(double));
				}
				// Servant rows appear in the order the items arrive, which for the built-in query
				// is by name.
				DataRow lin = utils.getLinhaTBL(res, "CODIG_VINCU", dr["CODIG_VINCU"].ToString());
				if (lin == null)
				{
					lin = res.NewRow();
					lin["CODIG_VINCU"] = dr["CODIG_VINCU"].ToString();
					lin["NOMES_SERVI"] = dr["NOMES_SERVI"].ToString();
					res.Rows.Add(lin);
				}
				// New rows set only the two key columns, and columns added later are DBNull in
				// older rows. An event a servant lacks therefore stays empty instead of 0, and the
				// first value added treats DBNull as 0.
				double atual = lin[colEvt[cod]] == DBNull.Value ? 0 : (double)lin[colEvt[cod]];
				// Several items of the same event for one bond add up in the same cell.
				lin[colEvt[cod]] = atual + comum.Funcoes.StrToCurrDef(dr["VALOR_EVENT"].ToString(), 0);
			}
			itens.Dispose();
			utils.finalParada();
			frmTesteTBL frm = new frmTesteTBL(res);
			frm.Text = titulo;
			frm.ShowDialog();
			frm.Dispose();
		}
	}
}
