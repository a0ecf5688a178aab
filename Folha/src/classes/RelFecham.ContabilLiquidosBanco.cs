/*
 * Builds the text lines of several payroll-closing printouts on the shared report object: an
 * accounting summary by budget element, a per-unit detail table, a net-pay list per employee, a
 * bank remittance listing with authorization text, and a list of events. Each printed line is
 * plain text followed by RPMCF markers with a number and L or R, and the code computes those
 * numbers as column widths. The net-pay and bank listings walk query rows, add up earnings and
 * discounts, and finish one line each time CODIG_VINCU changes, with the last employee finished
 * after the loop. impTotSetor prints the unit subtotals of the net-pay list and impResumo those of
 * the bank listing. Both long listings show a wait prompt, can be cancelled, and open the preview
 * only when not cancelled.
 */
using System;
using System.Collections;
using System.Data;
using Componentes.SYRELIN.Bases;
using comum;

namespace Folha.classes
{
	/// <summary>
	/// Relatório resumo de Fechamento da Folha
	/// </summary>
	public partial class RelFecham
	{
		/// <summary>
		/// Imprime o relatório de Resumo Contábil
		/// </summary>
		private void impResContab(DataTable tblContab)
		{
			// Sorting the default view and copying it to a new table puts the rows in CODIG_EVENT
			// order, so each element's event lines below come out sorted by event code.
			tblContab.DefaultView.Sort = "CODIG_EVENT";
			tblContab = tblContab.DefaultView.ToTable();

			// Default title lines are set only when the report has none.
			if (report.LinTitulo.Length==0) report.LinTitulo = new string[]{"LINHA 1 DO TÍTULO",
																		  "LINHA 2 DO TÍTULO",
																		  ""};

			// With no detail header, or an empty one, a single line with the element/event and
			// total columns is created; otherwise only the last header line is replaced and the
			// earlier ones are kept.
			if(report.LinTitDetal == null)
				report.LinTitDetal = new string[]{"ELEMENTO/EVENTORPMCF65-L|" +
												  "TOTALRPMCF14-R|"};
			if (report.LinTitDetal.Length == 0)
				report.LinTitDetal = new string[]{"ELEMENTO/EVENTORPMCF65-L|" +
												  "TOTALRPMCF14-R|"};
			else
				report.LinTitDetal[report.LinTitDetal.Length-1] = "ELEMENTO/EVENTORPMCF65-L|" +
																  "TOTALRPMCF14-R|";
			// The COLUNA3REG_TIT_REG_ marker with the next page number is present only while
			// titulo prints the header; the line after titulo cuts the stored header back at the
			// marker, so later uses of that line no longer carry it.
			report.LinTitDetal[report.LinTitDetal.Length-1] += "COLUNA3REG_TIT_REG_" + (report.CtaPagina + 1);

			report.titulo(true);
			report.LinTitDetal[report.LinTitDetal.Length-1] = report.LinTitDetal[report.LinTitDetal.Length-1].Remove(report.LinTitDetal[report.LinTitDetal.Length-1].IndexOf("COLUNA3REG_TIT_REG"));
			ArrayList arrElem = new ArrayList();
			string strElem    = "|";
			// Collects the distinct ELEME_PRINCI values, using the pipe-delimited string as a
			// lookup: after "A" and "B" it holds "|A|B|", so another "A" is found as "|A|" and
			// skipped.
			foreach(DataRow rows in tblContab.Rows)
				if (strElem.IndexOf("|" + rows[ "ELEME_PRINCI" ].ToString() + "|") < 0)
				{
					strElem += rows[ "ELEME_PRINCI" ].ToString() + "|";
					arrElem.Add(rows[ "ELEME_PRINCI" ].ToString());
				}

			// Elements print in string order, independent of the event-code order of the rows.
			arrElem.Sort();
			ArrayList arrDeduc  = new ArrayList();
			ArrayList arrDescon = new ArrayList();
			ArrayList arrRessar = new ArrayList();
			// Totals across the whole report: deductions, reimbursements, discounts, and the
			// earnings of the selected elements used for the amount to pay.
			double    tDeduc    = 0;
			double    tRessar   = 0;
			double    tDescon   = 0;
			double    tVantag   = 0;

			PlanoFolha plan;
			string     str;
			string     val = "";
			string     strCodEvt;
			DataRow[]  rowsElem;
			double     tSetor;
			string     strDescTipo;
			for (int i=0; i<arrElem.Count;i++)
			{
				val = arrElem[i].ToString();
				// Values longer than five characters print as a four-character prefix formatted by
				// FmtPjtAtiv plus the rest formatted by FmtElement; shorter values go entirely
				// through FmtElement.
				if (val.Length > 5)
				{
					str = val.Substring(0,4);
					str = Funcoes.FmtPjtAtiv(str) + " " + Funcoes.FmtElement(val.Substring(4), false);
				}
				else
					str = Funcoes.FmtElement( val, false );

				plan = new PlanoFolha();
				// The plan key is the element's digits with "00" appended; when the lookup finds a
				// record, its name is added to the heading.
				plan.Chave.Value = val.soNumero() + "00";
				if (plan.setVlrObjChave()==true)
					str += " - " + plan.Nome.Value;

				plan = null;
				if (!str.Equals(""))
				{
					str += "RPMCF79-L|";
					report.linhNormal(str);
				}

				// Picks all rows of the current element by an exact match on ELEME_PRINCI; tSetor
				// restarts at zero for each element.
				rowsElem = tblContab.Select("ELEME_PRINCI = '" + val + "'");

				tSetor = 0;
				foreach(DataRow rows in rowsElem)
				{
					// Expects CODIG_EVENT_STFUN to contain an underscore; the event code is the
					// text before the first one.
					strCodEvt = rows["CODIG_EVENT_STFUN"].ToString().Remove(rows["CODIG_EVENT_STFUN"].ToString().IndexOf("_"));

					// Event 999999 gets the fixed INSS PATRONAL label instead of code and
					// description; other codes are left-padded to three digits, so "7" becomes
					// "007".
					if (!strCodEvt.Equals("999999"))
					{
						str = "         " + strCodEvt.PadLeft(3, '0');
                        str += " - " + rows[ "DESCR_TIPEV" ].ToString() + "RPMCF55-L|" + rows["VALOR_EVENT"].ToString().StrToCurrDef().ToString( "n" ) + "RPMCF14-R|";
					}
					else
                        str = "             - INSS PATRONALRPMCF55-L|" + rows[ "VALOR_EVENT" ].ToString().StrToCurrDef().ToString( "n" ) + "RPMCF14-R|";

					// Each row goes to one place: EHDEDUCAO "1" goes to the deduction list;
					// otherwise EHRESSARC "2" rows are printed under the element or kept as
					// discounts; all remaining rows go to the reimbursement list.
					if (rows[ "EHDEDUCAO" ].ToString().Equals( "1" ))
					{
						arrDeduc.Add(str);
						tDeduc += rows[ "VALOR_EVENT" ].ToString().StrToCurrDef();
					}
					else if(rows[ "EHRESSARC" ].ToString().Equals( "2" ))
					{
						strDescTipo = rows[ "TIPO_EVENT" ].ToString();
						// Earnings (TIPO_EVENT "V") and event 999999 print at once under the
						// element heading and add to its total; they count toward tVantag only
						// when the element's digits contain 31901100 or 31900400.
						if(strDescTipo.Equals("V") || strCodEvt.Equals("999999"))
						{
							report.linhNormal(str);
							tSetor += rows[ "VALOR_EVENT" ].ToString().StrToCurrDef();
							if (arrElem[i].ToString().soNumero().IndexOf("31901100") >= 0 || arrElem[i].ToString().soNumero().IndexOf("31900400") >= 0)
                                tVantag += rows[ "VALOR_EVENT" ].ToString().StrToCurrDef();
						}
						else if (!strCodEvt.Equals("999993") && !strCodEvt.Equals("999994") && !strCodEvt.Equals("999995") && !strCodEvt.Equals("999996") && !strCodEvt.Equals("999997") && !strCodEvt.Equals("999998"))
						{
							arrDescon.Add(str);
							tDescon += rows[ "VALOR_EVENT" ].ToString().StrToCurrDef();
						}
					}
					else
					{
						arrRessar.Add(str);
						tRessar += rows[ "VALOR_EVENT" ].ToString().StrToCurrDef();
					}
				}

				// A negative element total is shown as zero.
				if (tSetor < 0)
					tSetor = 0;

				// The commitment total line prints only for element values longer than five
				// characters; dots pad the label to 65 characters, the width given in its marker.
				if (val.Length > 5)
				{
					str = val.Substring(0,4);
					val = val.Substring(4);
					str = "TOTAL A SER EMPENHADO EM " + Funcoes.FmtPjtAtiv(str) + " " + Funcoes.FmtElement(val, false);
					while (str.Length < 65)
						str += ".";
					str += "RPMCF65-L|" + tSetor.ToString("n") + "RPMCF14-R|";
					report.linhNormal(str);
					report.ultLinha(3);
				}
			}

			// Each section prints only when its total is positive, so lines collected for it are
			// dropped when the total is zero or negative.
			if (tDeduc > 0)
			{
				report.linhNormal("EVENTOS MARCADOS COMO DEDUCAORPMCF79-L|");
				for (int i=0; i<arrDeduc.Count; i++)
				{
					report.linhNormal(arrDeduc[i].ToString());
					report.ultLinha(3);
				}

				str = "TOTAL DAS DEDUCOES";
				while (str.Length < 65)
					str += ".";
				str += "RPMCF65-L|" + tDeduc.ToString("n") + "RPMCF14-R|";
				report.linhNormal(str);
			}

			if (tDescon > 0)
			{
				report.linhNormal("DESCONTOS NA FOLHARPMCF79-L|");
				for (int i=0; i<arrDescon.Count; i++)
				{
					report.linhNormal(arrDescon[i].ToString());
					report.ultLinha(3);
				}

				str = "TOTAL DOS DESCONTOS";
				while (str.Length < 65)
					str += ".";
				str += "RPMCF65-L|" + tDescon.ToString("n") + "RPMCF14-R|";
				report.linhNormal(str);
			}

			// The amount to pay always prints and is tVantag minus tDescon; deductions and
			// reimbursements stay out of it. With tVantag 10,000.00 and tDescon 2,500.00 it shows
			// 7,500.00.
			str = "VALOR A PAGAR";
			while (str.Length < 65)
				str += ".";
			str += "RPMCF65-L|" + (tVantag - tDescon).ToString("n") + "RPMCF14-R|";

			report.linhNormal(str);

			if (tRessar > 0)
			{
				report.linhNormal("EVENTOS A SEREM RESSARCIDOSRPMCF79-L|");
				for (int i=0; i<arrRessar.Count; i++)
				{
					report.linhNormal(arrRessar[i].ToString());
					report.ultLinha(3);
				}

				str = "TOTAL DO RESSARCIMENTO";
				while (str.Length < 65)
					str += ".";
				str += "RPMCF65-L|" + tRessar.ToString("n") + "RPMCF14-R|";
				report.linhNormal(str);
			}

			arrRessar.Clear();
			arrRessar = null;

			arrDescon.Clear();
			arrDescon = null;

			arrDeduc.Clear();
			arrDeduc  = null;

			arrElem.Clear();
			arrElem   = null;
		}

		/// <summary>
		/// Imprime os detalhes de um relatório de fechamento
		/// </summary>
		private void impResRes(DataTable tbl, bool novPagina)
		{
			// An empty table prints nothing, not even the page end.
			if (tbl.Rows.Count > 0 )
			{
				string str;
				double tVant = 0;
				double tDesc = 0;
				int tFunc = 0;
				int tam = 14;
				bool val;

				// The VANTAGEM sum picks the layout: when it is zero, val is true and one TOTAL
				// column shows the DESCONTO values; otherwise earnings, discounts and net columns
				// are shown.
				foreach(DataRow rows in tbl.Rows)
					tVant += rows[ "VANTAGEM" ].ToString().StrToCurrDef();

				val = tVant==0;
				if (!val)
					report.LinTitDetal = new string[]{"DESCRICAORPMCF31-L|" +
													  "FUNC.RPMCF6-R|" +
													  "VANTAGENSRPMCF14-R|" +
													  "DESCONTOSRPMCF14-R|" +
													  "LIQUIDORPMCF14-R|"};
				else
					report.LinTitDetal = new string[]{"DETALHAMENTO POR UORPMCF31-L|" +
													  "FUNC.RPMCF6-R|" +
													  "TOTALRPMCF14-R|"};
				// novPagina starts a new page with the full header; otherwise the header line
				// prints inline after a blank line, followed by a rule.
				if (novPagina)
					report.titulo(true);					
				else
				{
					report.linhBranco(1);
					report.linhNormal(report.LinTitDetal[0], "ID_LINHAAPOS ID_ITALIC");
					report.tracos();
				}

				// tam widens the value columns when the formatted earnings total would not fit in
				// 14 characters. If "{0:N2}" of tVant gives 16 characters, tam becomes 17 and then
				// 3, so value columns are 17 wide and the description 21; under 14 characters tam
				// ends at 0 and the widths stay 30 and 14.
				if (!(string.Format("{0:N2}",tVant).Length<tam))
					tam = (string.Format("{0:N2}",tVant).Length+1);
				
				// tVant restarts at zero because the loop below sums it again along with discounts
				// and staff count.
				tVant = 0;
				tam -= 14;
				foreach(DataRow rows in tbl.Rows)
				{
					// In the three-value layout the widths add up to 79 for any tam: the
					// description loses 3*tam while each of the three value columns gains tam.
					if (!val)
						str = rows[ "DESCRICAO" ].ToString() + "RPMCF" + (30-(tam*3)) + "-L|" +
							  rows[ "QTDFUNC" ].ToString() + "RPMCF7-R|" +
                              string.Format("{0:N2}",rows["VANTAGEM"].ToString().StrToCurrDef()) + "RPMCF" + (14+tam) + "-R|" +
                              string.Format("{0:N2}",rows["DESCONTO"].ToString().StrToCurrDef()) + "RPMCF" + (14+tam) + "-R|" +
                              string.Format("{0:N2}",rows["VANTAGEM"].ToString().StrToCurrDef() - rows["DESCONTO"].ToString().StrToCurrDef()) + "RPMCF" + (14+tam) + "-R|";
					else
						str = rows[ "DESCRICAO" ].ToString() + "RPMCF" + (30-(tam*3)) + "-L|" +
							  rows[ "QTDFUNC" ].ToString() + "RPMCF7-R|" +
                              string.Format("{0:N2}",rows["DESCONTO"].ToString().StrToCurrDef()) + "RPMCF" + (14+tam) + "-R|";

					// Staff and money totals build up from every row for the TOTAL line, whichever
					// layout was chosen.
					tFunc += rows[ "QTDFUNC" ].ToString().StrToInt();
                    tVant += rows[ "VANTAGEM" ].ToString().StrToCurrDef();
                    tDesc += rows[ "DESCONTO" ].ToString().StrToCurrDef();
					report.linhNormal(str);
					report.ultLinha(3);
				}

                report.tracos();
				if (!val)
					str = "TOTAL ---->>>RPMCF" + (30-(tam*3)) + "-L|" + tFunc +
							"RPMCF7-R|" + string.Format("{0:N2}",tVant) + "RPMCF" + (14+tam) + "-R|" +
							string.Format("{0:N2}",tDesc) + "RPMCF" + (14+tam) + "-R|" +
							string.Format("{0:N2}",tVant-tDesc) + "RPMCF" + (14+tam) + "-R|";
				else
					str = "TOTAL ---->>>RPMCF" + (30-(tam*3)) + "-L|" + tFunc +
							"RPMCF7-R|" + string.Format("{0:N2}",tDesc) + "RPMCF" + (14+tam) + "-R|";
					
				report.linhNormal(str, "ID_LINHAANTES");
				report.tracos();

				report.finalPag();
			}
		}

		/// <summary>
		/// Imprime o cálculo do total de um setor das deduções e lançamentos diversos.
		/// </summary>
		/// <param name="qtdFunc">quantidade de funcionários</param>
		/// <param name="totVant">total de vantagens</param>
		/// <param name="totDesc">total de descontos</param>
        private void impTotSetor( ref int qtdFunc, ref double totVant, ref double totDesc, DataRow linha, bool porUO )
		{
			// Prints the unit subtotal and then zeroes all three accumulators through ref, so the
			// caller counts the next unit from zero; porUO only changes the label.
			report.tracos();
            string strLinha;
            if (porUO)
                strLinha = "QTDE FUNC. DA UN. ORCAMENTARIA: " + qtdFunc + "RPMCF37-L|";
            else
                strLinha = "QTDE FUNC. DO SETOR: " + qtdFunc + "RPMCF37-L|";

			strLinha += String.Format("{0:N2}",totVant) + "RPMCF14-R|" +
						String.Format("{0:N2}",totDesc) + "RPMCF14-R|" +
						String.Format("{0:N2}",totVant-totDesc) + "RPMCF14-R|";
			qtdFunc = 0;
			totVant = 0;
			totDesc = 0;

			report.linhNormal(strLinha, "ID_FECHAGRUPO");
			report.tracos();
			// With a row, the subtitle is taken from it and a new page starts, so the next unit
			// begins on its own page; the final call passes null and stays on the current page.
			if (linha != null)
            {
				addSubTit(linha, false);
                report.titulo(true);
            }
		}

		/// <summary>
		/// Imprime o relatório com os funcionários que entraram no fechamento.
		/// </summary>
        public void impRelLiqui( string sql, bool resBanco, string opcExibCta, bool porUO )
		{
			// The wait prompt stays up until utils.finalParada near the end, which also runs after
			// a cancel.
			utils.inicParada("AGUARDE, preparando a Visualização...");
			string str = "";
			bool interrompe = false;
			string codVinc = "";
			double tVant = 0;
			double tDesc = 0;

			double totalGeralVant = 0;
			double totalGeralDesc = 0;

			double totVant = 0;
			double totDesc = 0;

			double val;
			int secaoAnt = 0;
			int qtdSetor = 0;
			int qtdFunc = 0;
			string compSetorAnt = "";
			string compSetorAtu = "";


            // Rows are grouped by comparing each row with the previous one, so the query has to
            // return each employee's rows, and each unit's employees, next to each other.
            DataSet ds     = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
			// opcExibCta "2" adds a CPF column in the bank layout; "3" starts each line with the
			// CPF before the name; any other value starts it with CODIG_VINCU.
			bool exibCPF = opcExibCta.Equals("2");

            if (resBanco)
			{
				if (exibCPF)
					report.LinTitDetal = new string[]{"FUNCIONARIORPMCF50-L|  " +
											 		  "CPFRPMCF16-L|" +
											  		  "LIQUIDORPMCF13-R|" +
													  "COLUNA3REG_TIT_REG_" + (report.CtaPagina + 1)};
				else
				{
					// Only when the query selects S.BANCO_SERVI are the account columns passed to
					// ajusCtaServ, keyed by CODIG_VINCU, before any line is built.
					if(sql.IndexOf("S.BANCO_SERVI") >= 0)
						forms.frmFolha.ajusCtaServ( ds.Tables[0], "CODIG_VINCU", new string[]{"BANCO_SERVI", "AGENC_SERVI", "CONTA_SERVI", "TPCTA_SERVI"} );

					report.LinTitDetal = new string[]{"FUNCIONARIORPMCF37-L|" +
													  "  BANCO-AG./CONTARPMCF28-L|" +
													  "LIQUIDORPMCF14-R|" +
													  "COLUNA3REG_TIT_REG_" + (report.CtaPagina + 1)};					
				}
			}
			else
				report.LinTitDetal = new string[]{"FUNCIONARIORPMCF37-L|" +
										 		  "VANTAGENSRPMCF14-R|" +
												  "DESCONTOSRPMCF14-R|" +
												  "LIQUIDORPMCF14-R|" +
												  "COLUNA3REG_TIT_REG_" + (report.CtaPagina + 1)};

			// The subtitle comes from the first row before the header prints, so the first page
			// shows it.
			if (ds.Tables[0].Rows.Count > 0)
				addSubTit(ds.Tables[0].Rows[0], false);

			report.titulo(true);
			// As in impResContab, the COLUNA3REG_TIT_REG marker is cut off once the header has
			// printed.
			report.LinTitDetal[0] = report.LinTitDetal[0].Remove(report.LinTitDetal[0].IndexOf("COLUNA3REG_TIT_REG"));

			foreach(DataRow rows in ds.Tables[0].Rows)
	        {
                // OrdFechFol "1" overwrites SECAO_SERVI with "-1" and "3" overwrites EMPRE_SERVI
                // with "-1", so that key stays the same for every row and never causes a unit
                // break.
                if (report.OrdFechFol.Equals("1"))
                    rows["SECAO_SERVI"] = "-1";
                else if (report.OrdFechFol.Equals("3"))
                    rows["EMPRE_SERVI"] = "-1";

				// The unit key is the company, with "_" and the sector added when OrdConfer is
				// "4"; comparing it with compSetorAnt detects a unit change.
				compSetorAtu = rows["EMPRE_SERVI"].ToString();
                if (report.OrdConfer.Equals("4"))
                    compSetorAtu += "_" + rows["SETOR_SERVI"];

				// On cancel the loop stops and the footer is still written, but the preview is not
				// opened.
				if (utils.cancParada(ds.Tables[0].Rows.Count, true))
				{
					interrompe = true;
					break;
				}

				// A new CODIG_VINCU first finishes the pending line of the previous employee, then
				// starts the new employee's line; the row's value is added only after this, so it
				// goes to the new employee.
				if (codVinc.Equals("") || !codVinc.Equals(rows["CODIG_VINCU"].ToString()))
				{
					if (!codVinc.Equals(""))
					{
						totalGeralVant += tVant;
						totalGeralDesc += tDesc;
						if(!resBanco)
							str += String.Format("{0:N2}",tVant) + "RPMCF14-R|" +
								   String.Format("{0:N2}",tDesc) + "RPMCF14-R|" +
								   String.Format("{0:N2}",tVant-tDesc) + "RPMCF14-R|";
							
						else
							str += String.Format("{0:N2}",tVant-tDesc) + "RPMCF14-R|";
						
						str += "COLUNA3ID_REG";

                        totVant += tVant;
                        totDesc += tDesc;
						tVant = 0;
						tDesc = 0;

						report.linhNormal(str);
						report.ultLinha(3);
						// qtdSetor counts employees of the current unit and is zeroed by
						// impTotSetor; qtdFunc counts the whole report.
						qtdSetor++;
						qtdFunc++;
                        // The unit subtotal runs only with porUO and when the new row's section or
                        // unit key differs from the previous employee's; it gets the new row, so
                        // the next page carries that row's subtitle.
                        if ((!secaoAnt.ToString().Equals(rows["SECAO_SERVI"].ToString()) || !compSetorAtu.ToString().Equals(compSetorAnt)) & porUO)
							impTotSetor(ref qtdSetor, ref totVant, ref totDesc, rows, report.OrdFechFol.Equals("1") );
					}

                    if (opcExibCta.Equals("3"))
                        str = Funcao.FmtCNPJ_CPF(rows["CPF_SERVI"].ToString()) + "RPMCF15-L|" + rows["NOMES_SERVI"] + "RPMCF22-L|";
                    else
                    {
                        str = rows["CODIG_VINCU"].ToString() + "RPMCF10-L|" + rows["NOMES_SERVI"];
                        if (resBanco)
                        {
                            if (exibCPF)
                                str += "RPMCF39-L|";
                            else
                                str += "RPMCF27-L|";
                        }
                        else
                            str += "RPMCF27-L|";
                    }

					if (resBanco)
					{
						if (exibCPF)
							str += "  "  + Funcao.FmtCNPJ_CPF(rows["CPF_SERVI"].ToString()) + "RPMCF16-L|";
						else
							str += "  "  + rows["BANCO_SERVI"].ToString() + "-" + rows["AGENC_SERVI"].ToString() + "/" + rows["CONTA_SERVI"].ToString() + "RPMCF28-L|";
					}
				}

				// A row adds to earnings when TIPO_EVENT is "V" and to discounts otherwise.
				val = rows["VALOR_EVENT"].ToString().StrToCurrDef();
				if (rows[ "TIPO_EVENT" ].ToString().Equals("V"))
					tVant += val;
				else
					tDesc += val;

				codVinc = rows[ "CODIG_VINCU" ].ToString();
				// int.TryParse leaves secaoAnt at 0 when SECAO_SERVI is not an integer, which then
				// compares as a section change.
				int.TryParse(rows[ "SECAO_SERVI" ].ToString(), out secaoAnt);
                if (report.OrdConfer.Equals("4"))
                    compSetorAnt = rows["EMPRE_SERVI"] + "_" + rows["SETOR_SERVI"];
                else
                    compSetorAnt = rows["EMPRE_SERVI"].ToString();

				addSubTit(rows, false);
			}

			// After the loop the last employee's pending line is finished and counted, as inside
			// the loop.
			totalGeralVant += tVant;
			totalGeralDesc += tDesc;
			if(!resBanco)
                str += string.Format( "{0:N2}", tVant ) + "RPMCF14-R|" +
                       string.Format( "{0:N2}", tDesc ) + "RPMCF14-R|" +
                       string.Format( "{0:N2}", tVant - tDesc ) + "RPMCF14-R|";
			else
				str += String.Format("{0:N2}",tVant-tDesc) + "RPMCF14-R|";
			totVant += tVant;
			totDesc += tDesc;
			tVant = 0;
			tDesc = 0;
			str += "COLUNA3ID_REG";		

			report.linhNormal(str);
			qtdSetor++;
			qtdFunc++;
            // The closing subtotal passes a null row, so no new page follows it.
            if (porUO)
				impTotSetor(ref qtdSetor, ref totVant, ref totDesc, null, report.OrdFechFol.Equals("1") );

			report.ultLinha(3);
			str = "TOTAL DE FUNCIONARIOS: " + qtdFunc + "RPMCF37-L|";
			if(!resBanco)
			{
				str += string.Format("{0:N2}",totalGeralVant) + "RPMCF14-R|" +
						String.Format("{0:N2}",totalGeralDesc) + "RPMCF14-R|" +
						String.Format("{0:N2}",totalGeralVant-totalGeralDesc) + "RPMCF14-R|";
			}
			else
			{
                // In bank mode a rule is drawn before the total only without porUO, since
                // impTotSetor already ends with one.
                if (!porUO)
                    report.tracos();

                str += String.Format( "{0:N2}", totalGeralVant - totalGeralDesc ) + "RPMCF42-R|";
			}

			if(resBanco)
				report.linhNormal(str, "ID_LINHAANTES");
			else
				report.linhNormal(str);

			report.tracos();

			utils.finalParada();
			report.finalPag();
			if (resBanco)
				report.Nome = "relBco";
			else
				report.Nome = "relLiquido";

			if (!interrompe)
				report.visualiza();
		}

		/// <summary>
		/// Imprime o resumo por banco
		/// </summary>
        public void impRelBco( string sql, Remessa remessa, bool cpt13 )
		{
			utils.inicParada("AGUARDE, preparando a Visualização...");

			// The filter from getWhere is later narrowed to each company for the unit summaries.
			string where = getWhere(sql);
			string str = "";
			bool interrompe = false;
			string codVinc = "";
			double tVant = 0;
			double tDesc = 0;

			double totalGeralVant = 0;
			double totalGeralDesc = 0;
			double val;
			int tFunc = 0;
			int qtdFunc = 0;
			string compSetorAnt = "";
			string compSetorAtu = "";
			ResRes res;
			DataTable schema = null;
			DataTable resSetor = new DataTable();
			DataTable resBco = new DataTable();
			DataTable resBcoUO = new DataTable();

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                        
			report.LinTitDetal = new string[]{"FUNCIONARIORPMCF33-L|" +
					 						  "CPFRPMCF15-L|" +
											  "AG/CONTARPMCF18-L|" +
											  "VALORRPMCF13-R|"};

			report.titulo(true);

			// FDescSecret starts from the first row and is replaced at each company change, so
			// each unit summary uses its own description.
			if (ds.Tables[0].Rows.Count > 0)
				FDescSecret = ds.Tables[0].Rows[0]["DESCR_SECRE"].ToString();

			foreach(DataRow rows in ds.Tables[0].Rows)
	        {
				if (utils.cancParada(ds.Tables[0].Rows.Count, true))
				{
					interrompe = true;
					break;
				}

				compSetorAtu = rows["EMPRE_SERVI"].ToString();
                if (report.OrdConfer.Equals("4"))
                    compSetorAtu += "_" + rows["SETOR_SERVI"];

				if (codVinc.Equals("") || !codVinc.Equals(rows["CODIG_VINCU"].ToString()))
				{
					if (!codVinc.Equals(""))
					{
						totalGeralVant += tVant;
						totalGeralDesc += tDesc;
						str += String.Format("{0:N2}",tVant-tDesc) + "RPMCF13-R|";
						// Employees with a net of zero or less are neither printed nor counted,
						// but their amounts stay in the grand totals added just before.
						if (tVant-tDesc>0)
						{
							report.linhNormal(str);
							report.ultLinha(3);
							tFunc++;
							qtdFunc++;
						}
						tVant = 0;
						tDesc = 0;

						// On a company change the rows collected for the finished unit are
						// summarized by impResumo with a filter on that company, merged into
						// resBco, and cleared, and qtdFunc restarts. The check runs only when an
						// employee ends.
						if (!compSetorAnt.Equals(compSetorAtu))
						{
                            res = impResumo(resBcoUO, null, qtdFunc, "DA UN. ORCAMENTARIA", FDescSecret, false, where + " and RF.EMPRE_SERVI = " + compSetorAnt, cpt13, null, null, false);
							carrTblResRes(ref resBco, res);
							resBcoUO.Rows.Clear();
							qtdFunc = 0;
							FDescSecret = rows["DESCR_SECRE"].ToString();
						}
					}

					// Starts the new employee's line with code, name, CPF and agency/account; the
					// net is added when the employee ends.
					str = rows["CODIG_VINCU"] + "RPMCF8-L|" + rows["NOMES_SERVI"] +
						  "RPMCF24-L| RPMCF1-L|" + Funcao.FmtCNPJ_CPF(rows["CPF_SERVI"].ToString()) +
						  "RPMCF15-L|" + rows["AGENC_SERVI"] + "/" + rows["CONTA_SERVI"] + "RPMCF18-L|";

				}

                val = rows[ "VALOR_EVENT" ].ToString().StrToCurrDef();
				if (rows[ "TIPO_EVENT" ].ToString().Equals("V"))
					tVant += val;
				else
					tDesc += val;

				codVinc = rows[ "CODIG_VINCU" ].ToString();

                if (report.OrdConfer.Equals("4"))
                    compSetorAnt = rows["EMPRE_SERVI"] + "_" + rows["SETOR_SERVI"];
                else
                    compSetorAnt = rows["EMPRE_SERVI"].ToString();

                // Every row goes into resSetor for the whole bank and into resBcoUO for the
                // current unit; because this comes after the break check, the new row lands in the
                // emptied unit table.
                carrTblRes(ref resSetor, ref schema, rows, compet);
				carrTblRes(ref resBcoUO, ref schema, rows, compet);
            }

			// The last employee and the last unit are finished after the loop the same way.
			totalGeralVant += tVant;
			totalGeralDesc += tDesc;
			if (tVant-tDesc > 0)
			{
				str += String.Format("{0:N2}",tVant-tDesc) + "RPMCF13-R|";
				tVant = 0;
				tDesc = 0;
				report.linhNormal(str);
				tFunc++;
				qtdFunc++;
			}

            res = impResumo( resBcoUO, null, qtdFunc, "DA UN. ORCAMENTARIA", FDescSecret, false, where + " and RF.EMPRE_SERVI = " + compSetorAnt, cpt13, null, null, false);
			carrTblResRes(ref resBco, res);

			report.tracos();
			report.ultLinha(3);
			// tFunc counts printed employees only, while the amount is the net grand total, which
			// includes employees left off the listing.
			str = "TOTAL DE FUNCIONARIOS: " + tFunc + "RPMCF65-L|";
			str += String.Format("{0:N2}",totalGeralVant-totalGeralDesc) + "RPMCF14-R|";

			report.linhNormal(str);
			report.tracos();

			report.linhBranco(3);
			report.ultLinha(12);
			report.linhNormal("        SOLICITAMOS E AUTORIZAMOS A LIBERACAO PARA PROCESSAMENTO DO ARQUIVO");
			report.linhNormal("GERADO PELO SOFTWARE DE FOLHA DE PAGAMENTO, TRANSMITIDO ELETRONICAMENTE  EM");

			ArrayList arr = new ArrayList();
			// The amount is written in figures and, through getExtenso, in words, with accents
			// removed and upper-cased; getTexJust then splits both sentences into lines justified
			// to 75 characters.
			arr.Add(Funcoes.StrToDate(remessa.DatGerac.Value.ToString()).ToString("dd/MM/yyyy") +
			        ", CONTENDO " + tFunc + " LANCAMENTOS, NO VALOR DE R$: " + (totalGeralVant-totalGeralDesc).ToString("n") +
			        "(" + Funcao.RemoveAcento(Funcoes.getExtenso(totalGeralVant - totalGeralDesc)).ToUpper() + "), ");
			arr.Add("COM DATA DE CREDITO EM " + Funcoes.StrToDate(remessa.DatCred.Value.ToString()).ToString("dd/MM/yyyy") +
			        ", EM FAVOR DOS ACIMA RELACIONADOS.");

			ArrayList arrRetTxt = Funcao.getTexJust(arr, 75);
			for (int i=0;i<arrRetTxt.Count;i++)
				report.linhNormal(arrRetTxt[i].ToString());

			auxUnidGest auxUG = new auxUnidGest();
			report.linhBranco(1);
			// A positive ChavConta looks up the debit account by its code; zero or a non-number
			// falls back to a lookup by bank, unit and CodSecret. The bank key is padded to three
			// digits, so "1" becomes "001".
			if (remessa.ChavConta.Value.ToString().StrToIntDef(0) > 0)
				auxUG = ContasUG.getCtaUG(remessa.ChavBco.Value.ToString().PadLeft(3,'0'), "CT.CODIG_CONTA = '" + remessa.ChavConta.Value.ToString().StrToIntDef(0) + "'");
			else
				auxUG = ContasUG.getCtaUG(remessa.ChavBco.Value.ToString().PadLeft(3,'0'), remessa.UnidCont.Value.ToString(), remessa.CodSecret);

			report.linhNormal("        DADOS DA CONTA CORRENTE A SER DEBITADA:");
			report.linhNormal("        AGENCIA.: " + auxUG.CtaUG.Agencia.Value.ToString());
			report.linhNormal("        CONTA...: " + auxUG.CtaUG.Conta.Value.ToString());
			report.linhNormal("        CONVENIO: " + auxUG.CtaUG.Convenio.Value.ToString());
			report.linhNormal("        REMESSA.: " + remessa.Remes.Value.ToString());
			report.linhNormal("        " + Empresa.Nome);

			// New header for the closing summary, which impResumo prints from all rows (resSetor),
			// the per-unit summaries (resBco) and the printed employee count.
			report.LinTitDetal = new string[]{"EVENTORPMCF25-L|" +
					 						  "REFRPMCF12-R|" +
											  "VANTAGENSRPMCF14-R|" +
											  "DESCONTOSRPMCF14-R|" +
											  "LIQUIDORPMCF14-R|"};

			impResumo(resSetor, resBco, tFunc, "DO BANCO", "", true, where, cpt13, null, null, false);
			auxUG = null;

			utils.finalParada();
			report.finalPag();
			report.Nome = "relBanco";

			if (!interrompe)
				report.visualiza();
		}

		/// <summary>
		/// Imprime o relatório de eventos do funcionário
		/// </summary>
		public void impRelEvto( string sql )
		{

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

			// Each column names its source field, heading, width and alignment; only the value
			// column is marked Currency and given a start position.
			ColReport[] colunas = new ColReport[6];

			colunas[0] = new ColReport();
			colunas[0].FieldName = "CODIG_VINCU";
			colunas[0].Display   = "MATRICULA";
			colunas[0].Tamanho   = 10;
			colunas[0].AlinAbrev = 'L';

			colunas[1] = new ColReport();
			colunas[1].FieldName = "NOMES_SERVI";
			colunas[1].Display   = "FUNCIONARIO";
			colunas[1].Tamanho   = 45;
			colunas[1].AlinAbrev = 'L';

			colunas[2] = new ColReport();
			colunas[2].FieldName = "CODIG_EVENT";
			colunas[2].Display   = "EVENTO";
			colunas[2].Tamanho   = 3;
			colunas[2].AlinAbrev = 'R';

			colunas[3] = new ColReport();
			colunas[3].FieldName = "DESCR_TIPEV";
			colunas[3].Display   = "EVENTO";
			colunas[3].Tamanho   = 30;
			colunas[3].AlinAbrev = 'L';

			colunas[4] = new ColReport();
			colunas[4].FieldName = "QUANT_EVENT";
			colunas[4].Display   = "REF";
			colunas[4].Tamanho   = 10;
			colunas[4].AlinAbrev = 'R';

			colunas[5] = new ColReport();
			colunas[5].FieldName = "VALOR_EVENT";
			colunas[5].Display   = "VALOR";
			colunas[5].Tamanho   = 14;
			colunas[5].AlinAbrev = 'R';
			colunas[5].Currency  = true;
			colunas[5].ColInic   = 65;

			// The event code and description form the group subtitle, so relBasico groups the rows
			// by event; the value column is the only one passed in the array argument.
			Grupo subTit = new Grupo();
			subTit.CpoCodig   = colunas[2];
			subTit.CpoDescr   = colunas[3];
			subTit.SubTitDesc = "EVENTO: ";

			report.ContReg = false;
			report.Nome    = "relEvto";
			report.relBasico(ds.Tables[0], colunas, subTit, new ColReport[]{colunas[5]}, "");

			subTit = null;
			colunas = null;
		}
	}
}
