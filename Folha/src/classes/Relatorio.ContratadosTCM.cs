/*
 * Builds a listing of temporary contracted staff (vínculos whose setor has CODIG_RPMST '3') for a
 * set of payroll competences, and outputs it as an Excel sheet (tpPlan "1"), a PDF annex for one
 * management unit ("2"), or an on-screen list enriched from SERVI_VINCU_SIAP ("3").
 * gerPlanContrTCM derives the competence list and date range, assembles SQL from one shared join
 * string and layered where-clauses, optionally merges admissions with no payroll items, keeps one
 * row per CODIG_VINCU, and adds per-contract totals plus a per-function paradigm value cached in a
 * local table. getTblResumoUO separately totals earnings, deductions and employer contributions
 * per secretaria from a general closing report, setting the INTEGR_CONTAB variable only for that
 * run.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.forms;

namespace Folha.classes
{
	public partial class Relatorio
	{
		/// <summary>
		/// tpPlan picks the output ("1" Excel, "2" PDF annex, "3" list window); ignorADM drops both
		/// the admission-date filter and the extra query for admissions without payroll values.
		/// </summary>
		public void gerPlanContrTCM(string tpPlan, bool ignorADM)
		{
			bool oki = true;
			DataTable tblRelat = null;
			DataRow DtR = null;
			DataRow DtRAux;
			bool isComplF = false;
			// A TCM_UGs value is placed as-is inside an IN list; when it exists it also suppresses
			// the advanced filter dialog later (isComplF).
			string wheExt = infoBD.frmPrin.getVlrVar("TCM_UGs");
			string wheAux = "";
			int ano = DateTime.Now.Year;
			
			if (wheExt == null)
				wheExt = "";
			else
			{
				wheAux = "SEC.GESTO_SECRE in (" + wheExt + ")";
				wheExt = wheAux + " and ";
				isComplF = true;
			}
			// The _COMPETENCIAS_ placeholder stays in the text until the quoted competence list is
			// known, then is replaced before any query runs.
			wheExt += "F.TIPO_FOLHA in ('1', '3', '4', '5') and F.SUBTP_FOLHA <> '3' and ST.CODIG_RPMST = '3' and F.MES_FOLHA in (_COMPETENCIAS_)";
			
			// ano is passed by reference, so getCompets may change it; an empty result ends the
			// method with no message.
			ArrayList lstCompet = utils.getCompets(ref ano, false, false, wheExt);
			
			if (lstCompet.Count == 0)
				return;
				
			// cmpt is built as a quoted, comma-separated list: for competences A and B it grows to
			// 'A','B',' and the final Remove of two characters leaves 'A','B'.
			string cmpt = "'";
			DateTime datIni = DateTime.MinValue;
			DateTime datFim = DateTime.MinValue;
			// datIni comes from the first list element and datFim from the last, so the period
			// assumes the list order returned by getCompets.
			for (int i2 = 0; i2 < lstCompet.Count; i2 ++)
			{
				cmpt += Funcao.soNumero(lstCompet[i2].ToString()) + "','";
				if (i2 == 0)
					datIni = comum.Funcoes.StrToDate("01/" + lstCompet[i2].ToString().Replace("'", ""));
				
				// Last day of the last competence: "01/03/2024" plus one month is 01/04/2024,
				// minus one day gives 31/03/2024.
				if (i2 == lstCompet.Count - 1)
				{
					DateTime datAdmit = comum.Funcoes.StrToDate("01/" + lstCompet[i2].ToString().Replace("'", ""));
					datAdmit = datAdmit.AddMonths(1);
					datFim = datAdmit.AddDays(-1);
				}
			}
			cmpt = cmpt.Remove(cmpt.Length - 2);
			
			// The default answer is 31/12 of datFim's year; the value fills FINAL_CONTR only for
			// rows with no end date, and an empty answer leaves those blank.
			string datFixEndContr = utils.inputQuery("Informe a data do final do contrato para os vínculos sem encerramento automático:", "31/12/" + datFim.Year.ToString(), false);
			
			// For tpPlan "2" the dialog is never shown, so FileName keeps "ContratadosTCM.xls" and
			// the PDF name is derived from it.
			SaveFileDialog l_s_local_SalvArq = new SaveFileDialog();

			l_s_local_SalvArq.Title = "Informe o local que será salva a Planilha!!!";
			l_s_local_SalvArq.FileName = "ContratadosTCM.xls";
			l_s_local_SalvArq.Filter = "Arquivos Excel|*.xls;*.xlsx";
			string joiAux = "";
			ExecBanco exc = null;
			DataSet dstRelat = null;
			string cmdAux = "";
			
			if (tpPlan.Equals("1"))
				oki = l_s_local_SalvArq.ShowDialog() == DialogResult.OK;
			
			if (oki)
			{				
				exc = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
				// This join chain is reused by the main query, each per-contract value query, the
				// paradigm query and the management-unit query, so alias changes here affect all
				// of them.
				joiAux = @" join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM
							join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU
							join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI
							join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA
							left join INCID_FOLHA INF on RF.CODIG_FOLHA = INF.CODIG_FOLHA and (IT.CODIG_EVENT = INF.CODIG_EVENT and IT.CODIG_RESUM = RF.CODIG_RESUM )
							join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV
							join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO
							join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO
							join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE
						    join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR
							join SECAO SC on RF.SECAO_SERVI  = SC.CODIG_SECAO
						    join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR";
				// wheExt now holds the UG, payroll-type, setor and competence filters; wheAux1
				// extends it with the advanced filter, while wheExt stays without it for the
				// paradigm query.
				wheExt = wheExt.Replace("_COMPETENCIAS_", cmpt);
				string wheAux1 = wheExt;
				// The advanced filter dialog is only offered when no TCM_UGs list was configured;
				// cancelling it ends the method.
				if (!isComplF)
				{
					frmFilAvancado frm_FilAva = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "2", null, false);
					frm_FilAva.ChBxApenAtiv.Visible = false;
					frm_FilAva.tabControl1.TabPages.Remove(frm_FilAva.tabAfast);
					if (tpPlan.Equals("3"))
						frm_FilAva.tabControl1.TabPages.Remove(frm_FilAva.tabSetor);
					oki = frm_FilAva.ShowDialog() == DialogResult.OK;
					
					if (oki)
						if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals(""))
							wheAux1 += " and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim();

					frm_FilAva.Dispose();
					if (!oki)
						return;
				}
				// whePut limits rows to vínculos admitted between the first and last day of the
				// period, prefixed with the UG filter when one exists.
				string whePut = "SV.DTADM_SERVI between '" + exc.getFormDatSQL(datIni) + "' and '" + exc.getFormDatSQL(datFim) + "'";
				if (!wheAux.Equals(""))
					whePut = wheAux + " and " + whePut;
					
				// For this main CNPJ a vínculo also qualifies when any of four extension date
				// columns falls between the day before datIni and datFim.
				if (Empresa.CnpjPrinc.Equals("22980999000115"))
				{
					string[] lCPOs = new string[]{"SV.CPO_EXT_1", "SV.CPO_EXT_2", "SV.CPO_EXT_3", "SV.CPO_EXT_5"};
					whePut = "((" + whePut + ") or (";
					foreach (string cp in lCPOs)
						whePut += cp + " between '" + exc.getFormDatSQL(datIni.AddDays(-1)) + "' and '" + exc.getFormDatSQL(datFim) + "') or (";
					// Removing the last five characters drops the trailing " or (", so the result
					// reads ((admission) or (C1) or (C2) or (C3) or (C5)).
					whePut = whePut.Remove(whePut.Length - 5) + ")";
				}
				// cmdAd reads vínculos straight from SERVI_VINCU, so it finds admissions in the
				// period even when they have no payroll items yet.
				string cmdAd = "select SEC.DESCR_SECRE, SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, SV.FUNCA_SERVI, FC.DESCR_CARGO, SV.DTADM_SERVI, SV.FINAL_CONTR, SV.DTDEM_SERVI from SERVI_VINCU SV "
				               + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
				               + "join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO "
				               + "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE "
							   + "join SECAO SC on SV.SECAO_SERVI  = SC.CODIG_SECAO "
							   + "join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR "
				               + "where ST.CODIG_RPMST = '3' and " + whePut + " group by SEC.DESCR_SECRE, SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, SV.FUNCA_SERVI, FC.DESCR_CARGO, SV.DTADM_SERVI, SV.FINAL_CONTR, SV.DTDEM_SERVI "
				               + " order by SEC.DESCR_SECRE, S.NOMES_SERVI";
				// With ignorADM both the extra query and the admission-date restriction on the
				// main query are cleared.
				if (ignorADM)
				{
					cmdAd = "";
					whePut = "";
				}
				
				// In this case the admissions query itself becomes the main query and cmdAd is
				// emptied so no merge step runs.
				if (tpPlan.Equals("1") && Empresa.CnpjPrinc.Equals("22980999000115") && !ignorADM)
				{
					cmdAux = cmdAd;
					cmdAd = "";
				}
				else
				{
					// tpPlan "3" adds the cargo description (aliased CARGO_SERVI) and the seção to
					// the selected columns.
					string strAux = "SEC.DESCR_SECRE, SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, SV.FUNCA_SERVI, FC.DESCR_CARGO, SV.DTADM_SERVI, SV.FINAL_CONTR, SV.DTDEM_SERVI";
					if (tpPlan.Equals("3"))
						strAux = "CG.DESCR_CARGO as CARGO_SERVI, SC.DESCR_SECAO, " + strAux;
					cmdAux = "select " + strAux
									   + " from ITENS_RESUMO IT " + joiAux + " where " + wheAux1;
						
					if (!whePut.Equals(""))
						cmdAux += "  and " + whePut;
						
					// The alias is stripped for the group by, which repeats the selected column
					// expressions.
					cmdAux += " group by " + strAux.Replace(" as CARGO_SERVI", "") + " order by SEC.DESCR_SECRE, S.NOMES_SERVI";
				}

				// The list output is ordered by admission date instead of by secretaria.
				if (tpPlan.Equals("3"))
					cmdAux = cmdAux.Replace("order by SEC.DESCR_SECRE, S.NOMES_SERVI", "order by SV.DTADM_SERVI, S.NOMES_SERVI");
				
				utils.inicParada("Aguarde, montando a planilha...");
				// Grouping is by every selected column, so one vínculo can still appear in several
				// rows (for example, different secretarias across competences); duplicates are
				// skipped later.
				DataSet dstAux = infoBD.ObjConexao.getDataSet(cmdAux, ref infoBD.Conn);
				
				// Adds each admitted vínculo missing from the main result as a new row, copying
				// only the columns both tables share.
				if (!cmdAd.Equals(""))
				{
					bool isErr;
					utils.finalParada();
					utils.inicParada("Aguarde, avaliando as Admissões sem valor...");
					// The advanced filter is spliced in just before "group by"; RF.SETOR_SERVI is
					// rewritten because cmdAd has no RF alias and uses SV.CODIG_SETOR.
					if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals(""))
						cmdAd = cmdAd.Replace("group by", "and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim() + " group by");
					
					cmdAd = cmdAd.Replace("RF.SETOR_SERVI", "SV.CODIG_SETOR");
					DataSet dstAdmSemV = infoBD.ObjConexao.getDataSet(cmdAd, ref infoBD.Conn);
					int cont = 0;
					foreach (DataRow dtRAdmSemV in dstAdmSemV.Tables[0].Rows)
					{
						utils.cancParada(dstAdmSemV.Tables[0].Rows.Count);
						DtRAux = utils.getLinhaTBL(dstAux.Tables[0], "CODIG_VINCU", dtRAdmSemV["CODIG_VINCU"].ToString());
						if (DtRAux == null)
						{
							DtRAux = dstAux.Tables[0].NewRow();
							for (int l = 0; l < dstAdmSemV.Tables[0].Columns.Count; l ++)
							{
								// Empty FINAL_CONTR and DTDEM_SERVI values are not assigned,
								// leaving DBNull in the typed columns of the query result.
								isErr = !Funcoes.columExist(DtRAux, dstAdmSemV.Tables[0].Columns[l].ColumnName);
								if (!isErr)
									isErr = dstAdmSemV.Tables[0].Columns[l].ColumnName.Equals("FINAL_CONTR") && dtRAdmSemV["FINAL_CONTR"].ToString().Equals("") ||
										(dstAdmSemV.Tables[0].Columns[l].ColumnName.Equals("DTDEM_SERVI") && dtRAdmSemV["DTDEM_SERVI"].ToString().Equals(""));
								if (!isErr)
									DtRAux[dstAdmSemV.Tables[0].Columns[l].ColumnName] = dtRAdmSemV[dstAdmSemV.Tables[0].Columns[l].ColumnName].ToString();
							}
							dstAux.Tables[0].Rows.Add(DtRAux);
							cont ++;
						}
					}
					dstAdmSemV.Dispose();
					dstAdmSemV = null;
					
					utils.finalParada();
					utils.inicParada("Aguarde, montando a planilha...");
				}
				
				// tblRelat starts with ORDEM and then every result column except FUNCA_SERVI, all
				// untyped string columns.
				tblRelat = new DataTable();
				tblRelat.Columns.Add("ORDEM");
				for (int l = 0; l < dstAux.Tables[0].Columns.Count; l ++)
					if (!dstAux.Tables[0].Columns[l].ColumnName.Equals("FUNCA_SERVI"))
						tblRelat.Columns.Add(dstAux.Tables[0].Columns[l].ColumnName);
				
				// Outputs "1" and "2" get four value columns and a caption row as the first row;
				// output "2" deletes that row again before building the PDF.
				if (!tpPlan.Equals("3"))
				{							
					tblRelat.Columns.Add("REMUN_TOTAL");
					tblRelat.Columns.Add("REMUN_PARADIGMA");
					tblRelat.Columns.Add("INSS_CONSIGNADO");
					tblRelat.Columns.Add("INSS_PATRONAL");
					DtR = tblRelat.NewRow();
					DtR["ORDEM"] = "Nº DE ORDEM";
					DtR["DESCR_SECRE"] = "UN. ORÇAMENTÁRIA";
	
					DtR["CODIG_VINCU"] = "Nº CONTRATO";
					DtR["NOMES_SERVI"] = "NOME";
					DtR["CPF_SERVI"] = "CPF";
					DtR["DESCR_CARGO"] = "FUNÇÃO";
					DtR["DTADM_SERVI"] = "VIGÊNCIA / ADMISSÃO"; 
					DtR["FINAL_CONTR"] = "VIGÊNCIA / TÉRMINO"; 
					DtR["REMUN_TOTAL"] = "REMUNERAÇÃO - QUADRIMESTRE";
					DtR["REMUN_PARADIGMA"] = "REMUNERAÇÃO DO PARADIGMA";
					DtR["INSS_CONSIGNADO"] = "DESPESAS C/ ENGARGOS PREVIDENCIÁRIOS - CONTRATADO";
					DtR["INSS_PATRONAL"] = "DESPESAS COM ENCARGOS PREVIDENCIÁRIOS - CONTRATANTE (PATRONAL)";
					tblRelat.Rows.Add(DtR);
				}
				int cod = 1;
				int qtVEC = 0;
				double somaR;
				double somaViEC, somaViPR;
				double somaP;
				// perP is the employer contribution percentage in effect on datFim, applied to
				// each contract's contribution base.
				double perP = utils.getPercPatr(true, datFim);
				// tblMedSepa caches the paradigm value per function code so each function's query
				// runs once.
				DataTable tblMedSepa = new DataTable();
				tblMedSepa.Columns.Add("CODIGO");
				tblMedSepa.Columns.Add("VALOR");
				// codum is a pipe-delimited set of vínculos already output; the surrounding pipes
				// keep "12" from matching inside "123".
				string codum = "|";
				foreach (DataRow dtR in dstAux.Tables[0].Rows)
				{
					utils.cancParada(dstAux.Tables[0].Rows.Count);
					// Only the first row of each vínculo is used, so ORDEM numbers unique
					// contracts from 1 upward.
					if (!codum.Contains("|" + dtR["CODIG_VINCU"].ToString() + "|"))
					{
						DtR = tblRelat.NewRow();
						DtR["ORDEM"] = cod.ToString();
						for (int l = 0; l < dstAux.Tables[0].Columns.Count; l ++)
							if (!dstAux.Tables[0].Columns[l].ColumnName.Equals(("FUNCA_SERVI")))
								DtR[dstAux.Tables[0].Columns[l].ColumnName] = dtR[dstAux.Tables[0].Columns[l].ColumnName].ToString();
						if (!DtR["CPF_SERVI"].ToString().Equals(""))
							DtR["CPF_SERVI"] = Funcao.FmtCNPJ_CPF(DtR["CPF_SERVI"].ToString());
						// An empty or unreadable admission date falls back to DateTime.MinValue
						// and prints as 01/01/0001.
						DtR["DTADM_SERVI"] = Funcoes.StrToDateDef(DtR["DTADM_SERVI"].ToString(), DateTime.MinValue).ToString("dd/MM/yyyy");
						if (!DtR["FINAL_CONTR"].ToString().Equals(""))
							DtR["FINAL_CONTR"] = Funcoes.StrToDateDef(DtR["FINAL_CONTR"].ToString(), DateTime.MinValue).ToString("dd/MM/yyyy");
						else if (!datFixEndContr.Equals(""))
							DtR["FINAL_CONTR"] = Funcoes.StrToDate(datFixEndContr).ToString("dd/MM/yyyy");
						if (!tpPlan.Equals("3"))
						{							
							// Loads this contract's payroll items for the chosen competences and
							// filters to sum pay, employee contribution and the employer
							// contribution base.
							cmdAux = @"select IT.TIPO_EVENT, TP.EVVIN_TIPEV, IT.VALOR_EVENT, INF.APLIC_PREVI, TP.APLIC_PREVI as AUX_APLIC_PREVI from ITENS_RESUMO IT " 
											 + joiAux + " where " + wheAux1 + " and RF.CODIG_VINCU = '" + dtR["CODIG_VINCU"].ToString() + "'";
							dstRelat = infoBD.ObjConexao.getDataSet(cmdAux, ref infoBD.Conn);
							somaR = 0;
							somaViEC = 0;
							somaViPR = 0;
							qtVEC = 0;
							foreach (DataRow dtRAux in dstRelat.Tables[0].Rows)
							{
								// When the incidence table has no entry for the event, the event
								// type's own APLIC_PREVI is used.
								if (dtRAux["APLIC_PREVI"].ToString().Equals(""))
									dtRAux["APLIC_PREVI"] = dtRAux["AUX_APLIC_PREVI"].ToString();
		
								// Earnings ("V") not excluded by frmTcm.ficaFora count toward the
								// total; EVVIN_TIPEV 1 or 2 items are counted in qtVEC, and
								// APLIC_PREVI "1" items also feed the employer base. Non-earnings
								// with EVVIN_TIPEV 8 form the employee contribution.
								if (dtRAux["TIPO_EVENT"].ToString().Equals("V"))
								{
									if (!frmTcm.ficaFora(dtRAux["EVVIN_TIPEV"].ToString(), ""))
									{
										somaR += Funcoes.StrToCurrDef(dtRAux["VALOR_EVENT"].ToString(), 0);
										if (dtRAux["EVVIN_TIPEV"].ToString().Equals("1") || dtRAux["EVVIN_TIPEV"].ToString().Equals("2"))
											qtVEC ++;
										if (dtRAux["APLIC_PREVI"].ToString().Equals("1"))
											somaViPR += Funcoes.StrToCurrDef(dtRAux["VALOR_EVENT"].ToString(), 0);
									}
								}
								else if (dtRAux["EVVIN_TIPEV"].ToString().Equals("8"))
									somaViEC += Funcoes.StrToCurrDef(dtRAux["VALOR_EVENT"].ToString(), 0);
							}
		
							dstRelat.Dispose();
							// Employer share is base times percentage, then truncated: a base of
							// 2000.00 at 20 percent gives 400.00.
							somaP = somaViPR * (perP / 100);
							somaP = Funcoes.StrToCurrDef(utils.getVlrTruncad(somaP.ToString()), 0);
							DtR["REMUN_TOTAL"] = somaR.ToString("n");
							DtR["INSS_CONSIGNADO"] = somaViEC.ToString("n");
							DtR["INSS_PATRONAL"] = somaP.ToString("n");
							somaR = 0;
							// The paradigm is looked up in the cache by the contract's FUNCA_SERVI
							// before any query runs.
							DtRAux = utils.getLinhaTBL(tblMedSepa, "CODIGO", dtR["FUNCA_SERVI"].ToString());
							if (DtRAux != null)
								somaR = Funcoes.StrToCurrDef(DtRAux["VALOR"].ToString(), 0);
							else
							{
								// Paradigm source: earnings of vínculos in the same function whose
								// setor has CODIG_RPMST '2', over the same competences and UG
								// filter but without the advanced filter.
								cmdAux = @"select RF.CODIG_VINCU, TP.EVVIN_TIPEV, sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT " 
												 + joiAux + " where " + wheExt.Replace("and ST.CODIG_RPMST = '3'", "and ST.CODIG_RPMST = '2'")
												 + " and RF.FUNCA_SERVI = " + dtR["FUNCA_SERVI"].ToString()
												 + " and IT.TIPO_EVENT = 'V' group by RF.CODIG_VINCU, TP.EVVIN_TIPEV";
								dstRelat = infoBD.ObjConexao.getDataSet(cmdAux, ref infoBD.Conn);
								string vincRef = "|";
								int qtRef = 0;
								foreach (DataRow dtRAux in dstRelat.Tables[0].Rows)
									if (!frmTcm.ficaFora(dtRAux["EVVIN_TIPEV"].ToString(), ""))
									{
										somaR += Funcoes.StrToCurrDef(dtRAux["TOTAL"].ToString(), 0);
										if (!vincRef.Contains("|" + dtRAux["CODIG_VINCU"].ToString() + "|"))
										{
											vincRef += dtRAux["CODIG_VINCU"].ToString() + "|";
											qtRef ++;
										}
									}
										
								// somaR above zero implies at least one counted vínculo, so qtRef
								// is never zero here; 9000.00 across 3 vínculos gives 3000.00.
								// Otherwise the contract's own total divided by qtVEC is used
								// (6000.00 / 3 = 2000.00), and failing that the function's value
								// from Cargo at datFim.
								if (somaR > 0)
									somaR = Math.Round(somaR / qtRef, 2);
								else if (Funcoes.StrToCurr(DtR["REMUN_TOTAL"].ToString()) > 0 && qtVEC > 0)
									somaR = Math.Round(Funcoes.StrToCurr(DtR["REMUN_TOTAL"].ToString()) / qtVEC, 2);
								else
								{
									Cargo carg = new Cargo();
									somaR = carg.getVlrCarg(Funcoes.StrToInt(dtR["FUNCA_SERVI"].ToString()), datFim, false, true);
									carg = null;
								}
								
								dstRelat.Dispose();
								DtRAux = tblMedSepa.NewRow();
								DtRAux["CODIGO"] = dtR["FUNCA_SERVI"].ToString();
								DtRAux["VALOR"] = somaR;
								tblMedSepa.Rows.Add(DtRAux);
							}
							DtR["REMUN_PARADIGMA"] = somaR.ToString("n");
						}
						// A dismissal date overrides FINAL_CONTR, including the fixed date typed
						// earlier.
						if (!dtR["DTDEM_SERVI"].ToString().Equals(""))
							DtR["FINAL_CONTR"] = Funcoes.StrToDateDef(dtR["DTDEM_SERVI"].ToString(), DateTime.MinValue).ToString("dd/MM/yyyy");

						tblRelat.Rows.Add(DtR);
						cod ++;
						codum += dtR["CODIG_VINCU"].ToString() + "|";
					}
				}
				DtR = null;
				utils.finalParada();
				if (!tpPlan.Equals("3"))
	                tblRelat.Columns[0].ColumnName = "INVISIVEL";

				// The pipe-delimited list names the four value columns passed to the Excel export.
				if (tpPlan.Equals("1"))
					ModelPers.getExcelTbl(tblRelat, l_s_local_SalvArq.FileName, true, "|REMUN_TOTAL|REMUN_PARADIGMA|INSS_CONSIGNADO|INSS_PATRONAL|", true);
				dstAux.Dispose();
				dstAux = null;
				// The caption row is removed so the PDF template receives only data rows.
				if (tpPlan.Equals("2"))
				{								
					tblRelat.Rows[0].Delete();
					tblRelat.AcceptChanges();
					int codUGE = 0;
					// Lists the management units of secretarias present in the selected data; the
					// UN_GESTORA join is added only when the shared join string lacks it.
					cmdAux = "select SEC.GESTO_SECRE, UG.DESCR_UNGES from ITENS_RESUMO IT " + joiAux;
					if (!cmdAux.ToUpper().Contains("UN_GESTORA"))
						cmdAux += " join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES where " + wheAux1 + " group by SEC.GESTO_SECRE, UG.DESCR_UNGES";
					dstRelat = infoBD.ObjConexao.getDataSet(cmdAux, ref infoBD.Conn);
					// When no unit is found, every registered management unit is offered instead.
					if (dstRelat.Tables[0].Rows.Count == 0)
					{
						dstRelat.Dispose();
						cmdAux = "select UG.CODIG_UNGES as GESTO_SECRE, UG.DESCR_UNGES from UN_GESTORA UG";
						dstRelat = infoBD.ObjConexao.getDataSet(cmdAux, ref infoBD.Conn);
					}
					// A single unit is used directly; otherwise the user picks one, and cancelling
					// leaves codUGE at 0 so no PDF is produced.
					if (dstRelat.Tables[0].Rows.Count == 1)
						codUGE = Funcoes.StrToInt(dstRelat.Tables[0].Rows[0]["GESTO_SECRE"].ToString());
					else
					{
						frmConsSimples frmCon = new frmConsSimples(null, "Relatorio", "");
						frmCon.listaCons.DataSource = dstRelat.Tables[0];
						frmCon.listaCons.Columns["GESTO_SECRE"].HeaderText = "Código";
						frmCon.listaCons.Columns["GESTO_SECRE"].Width = 50;
						frmCon.listaCons.Columns["DESCR_UNGES"].HeaderText = "Unidade Gestora Responsável";
						frmCon.listaCons.Columns["DESCR_UNGES"].Width = 400;					
						
						if (frmCon.ShowDialog() == DialogResult.OK)
							codUGE = Funcoes.StrToInt(frmCon.listaCons.CurrentRow.Cells["GESTO_SECRE"].Value.ToString());
						frmCon.Dispose();
					}
					dstRelat.Dispose();
										
					if (codUGE != 0)
					{
						TcmTempAnexoII temtAnex = null;
						
						// One competence gives a monthly title, more than one a quadrimestral
						// title; the reference month is datFim's.
						if (lstCompet.Count == 1)
							temtAnex = new TcmTempAnexoII(tblRelat, codUGE, datFim.ToString("MM/yyyy"), "REMUNERAÇÃO MENSAL");
						else
							temtAnex = new TcmTempAnexoII(tblRelat, codUGE, datFim.ToString("MM/yyyy"), "REMUNERAÇÃO QUADRIMESTRAL");
						// The PDF goes beside the spreadsheet name with its extension replaced:
						// "ContratadosTCM.xls" becomes "ContratadosTCMAnexoII.pdf".
						int indxA = l_s_local_SalvArq.FileName.LastIndexOf(".");
						string caminArq = l_s_local_SalvArq.FileName.Remove(indxA) + "AnexoII.pdf";
						// Any failure while saving or opening the PDF shows one message asking to
						// close a file with the same name.
						try
						{
							temtAnex.Save(caminArq);
							utils.abreArquiv(caminArq);
						}
						catch
						{
							Funcao.msgErroSimpl("Erro ao tentar salvar o PDF. Verique se já existe outro com o mesmo nome aberto.");
						}
						temtAnex = null;
					}
				}
				lstCompet = null;
				tblMedSepa.Dispose();
				tblMedSepa = null;
			}
			// lstCompet is already null when the main block ran, so Clear only runs on the path
			// where the save dialog was cancelled.
			if (lstCompet != null)
				lstCompet.Clear();
			lstCompet = null;
			l_s_local_SalvArq.Dispose();
			l_s_local_SalvArq = null;
			
			// tblRelat is only set once the main block reached table building, so a cancelled
			// dialog skips all output below.
			if (tblRelat != null)
			{
				// The list output asks which column set to show; cancelling leaves auxCam empty
				// and ends the method.
				if (tpPlan.Equals("3")) //Servidores
				{
					string auxCam = "";
					frmOpcoes3 frmOpc = new frmOpcoes3();

					frmOpc.rbOpcao_1.Text = "Utilizar apenas os campos padrões do Sistema";
					frmOpc.rbOpcao_2.Text = "Acrescentar a Função do Servidor";
					frmOpc.rbOpcao_3.Text = "Acrescentar Cargo, Função, Setor e Unidade Orçamentária";
					if (frmOpc.ShowDialog() == DialogResult.OK)
					{
						auxCam = "1";
						if (frmOpc.rbOpcao_2.Checked)
							auxCam = "2";
						else if (frmOpc.rbOpcao_3.Checked)
							auxCam = "3";
					}
					frmOpc.Dispose();
					if (auxCam.Equals(""))
						return;
						
					// SIAP_FMTDT "1" gives four-digit years; any other value gives two-digit
					// years.
					string fmtDt = utils.getCfgExtra("SIAP_FMTDT", -1, "1");
					if (fmtDt.Equals("1"))
						fmtDt = "dd/MM/yyyy";
					else
						fmtDt = "dd/MM/yy";
						
					string fmtCPF = utils.getCfgExtra("SIAP_FMTCPF", -1, "1");
					// tblRelat2's columns depend on the chosen option; values are later copied by
					// matching column names only.
					DataTable tblRelat2 = new DataTable();
					if (auxCam.Equals("2"))
						tblRelat2.Columns.Add("DESCR_CARGO");
					else if (auxCam.Equals("3"))
					{
						tblRelat2.Columns.Add("DESCR_SECRE");	
						tblRelat2.Columns.Add("DESCR_SECAO");	
						tblRelat2.Columns.Add("CARGO_SERVI");
						tblRelat2.Columns.Add("DESCR_CARGO");
					}
					
					tblRelat2.Columns.Add("DTADM_SERVI");
					tblRelat2.Columns.Add("FINAL_CONTR");
					tblRelat2.Columns.Add("CPF_SERVI");	
					tblRelat2.Columns.Add("NOMES_SERVI");
					tblRelat2.Columns.Add("MOTIV_CONTR");
					tblRelat2.Columns.Add("DESCR_ADICI_CONTR");
					tblRelat2.Columns.Add("TIPO_ATO_CONTR");
					tblRelat2.Columns.Add("CODIG_VINCU");						
					tblRelat2.Columns.Add("ANO_ATO");	
					tblRelat2.Columns.Add("DATA_ATO");	
					tblRelat2.Columns.Add("DATA_PUBLI_ATO");	
					tblRelat2.Columns.Add("VEICU_PUBLI_ATO");	
						
					utils.inicParada("Aguarde, ajustando a exibição...");
					// All SERVI_VINCU_SIAP rows are loaded once and matched per contract in
					// memory.
					cmdAux = "select SVSI.* from SERVI_VINCU_SIAP SVSI";
					dstRelat = infoBD.ObjConexao.getDataSet(cmdAux, ref infoBD.Conn);
					
					foreach (DataRow dtR in tblRelat.Rows)
					{
						utils.cancParada(tblRelat.Rows.Count);
						DtR = tblRelat2.NewRow();
						for (int l = 0; l < tblRelat.Columns.Count; l ++)
							if (Funcoes.columExist(DtR, tblRelat.Columns[l].ColumnName))
							 	DtR[tblRelat.Columns[l].ColumnName] = dtR[tblRelat.Columns[l].ColumnName].ToString();
						
						// Stored SIAP data overwrites matching columns; a contract without a SIAP
						// row gets one inserted with only its CODIG_VINCU.
						DtRAux = utils.getLinhaTBL(dstRelat.Tables[0], "CODIG_VINCU", dtR["CODIG_VINCU"].ToString());
						if (DtRAux != null)
						{
							for (int l = 0; l < dstRelat.Tables[0].Columns.Count; l ++)
								if (Funcoes.columExist(DtR, dstRelat.Tables[0].Columns[l].ColumnName))
									DtR[dstRelat.Tables[0].Columns[l].ColumnName] = DtRAux[dstRelat.Tables[0].Columns[l].ColumnName].ToString();
						}
						else
							exc.alterBD("insert into SERVI_VINCU_SIAP (CODIG_VINCU) values ('" + dtR["CODIG_VINCU"].ToString() + "')");
							
						// Dates and CPF are reformatted for display using the configured date and
						// CPF formats.
						frmListContrTemp.fmtCposExibSIAP(DtR, fmtDt, fmtCPF);
						tblRelat2.Rows.Add(DtR);
					}
					
					utils.finalParada();
					tblRelat.Dispose();
					// The list window is modal, so both tables are disposed only after it closes.
					frmListContrTemp frmList = new frmListContrTemp(tblRelat2);
					
					frmList.ShowDialog();						
					frmList.Dispose();
					tblRelat2.Dispose();
					tblRelat2 = null;
				}
				else
					tblRelat.Dispose();

				tblRelat = null;
				exc = null;
			}
		}

		/// <summary>
		/// Returns one row per secretaria with staff count, earnings, deductions, net pay and
		/// employer INSS split into the main share, GILRAT and total.
		/// </summary>
		public DataTable getTblResumoUO(string where, string compet)
		{
			DataTable tblRDup = new DataTable();
			
			tblRDup.Columns.Add("CODIGO");
			tblRDup.Columns.Add("DESCRICAO");
			tblRDup.Columns.Add("QTDE_FUNC");
			tblRDup.Columns.Add("VANTAGEM");
			tblRDup.Columns.Add("DESCONTO");
			tblRDup.Columns.Add("LIQUIDO");
			tblRDup.Columns.Add("PATRONAL_20");
			tblRDup.Columns.Add("GILRAT");
			tblRDup.Columns.Add("TOTAL_PATRONAL_INSS");
			
			// The payroll SQL from frmFolha is combined with the caller's where clause and ordered
			// by secretaria and setor before being handed to the general summary.
			string cmdAuxSQ = frmFolha.getSqlFolha();
			RPMReport rPMEmb = new RPMReport("", true);
			RelFecham relFecEmb = new RelFecham(rPMEmb, compet, 0);
			// INTEGR_CONTAB is set to "1" only around this report run and removed before
			// returning.
			infoBD.frmPrin.setVlrVar("INTEGR_CONTAB", "1");
			DataSet dstRelSAR = relFecEmb.impResGeral(cmdAuxSQ + " where " + where + " order by RF.EMPRE_SERVI, RF.SETOR_SERVI", false, false);
			double auxVan, auxDed, auxPat, auxGIL, auxVlr;
			DataRow dtRAux;
			DataRow[] dtrZAR;
			
			utils.inicParada("Aguarde, relacionando as UOs...");
			// Each SECRETARIA row becomes one output row; its RESUMO and PREVIDENCIA rows are
			// matched by EMPRE_SERVI.
			foreach (DataRow dtRUO in dstRelSAR.Tables["SECRETARIA"].Rows)
			{
				utils.cancParada(dstRelSAR.Tables["SECRETARIA"].Rows.Count);
			
				auxVan = 0;
				auxDed = 0;
	
				dtRAux = tblRDup.NewRow();
				dtRAux["CODIGO"] = dtRUO["CODIG_SECRE"].ToString();
				dtRAux["DESCRICAO"] = dtRUO["DESCR_SECRE"].ToString();
				dtRAux["QTDE_FUNC"] = dtRUO["QUANT_FUNCI"].ToString();
				
				dtrZAR = dstRelSAR.Tables["RESUMO"].Select("EMPRE_SERVI = '" + dtRUO["CODIG_SECRE"] + "'");
				foreach (DataRow dtrAR in dtrZAR)
				{
					auxVlr = Funcoes.StrToCurr(dtrAR["VALOR_EVENT"].ToString());
					// Events of type "V" are earnings and every other type is a deduction: 5000.00
					// in earnings and 1200.00 in deductions give a net of 3800.00.
					if (dtrAR["TIPO_EVENT"].ToString().Equals("V"))
						auxVan += auxVlr;
					else
						auxDed = auxDed + auxVlr;
				}
				
				dtRAux["VANTAGEM"] = auxVan.ToString("n");
				dtRAux["DESCONTO"] = auxDed.ToString("n");
				dtRAux["LIQUIDO"] = (auxVan - auxDed).ToString("n");
				
	
				// Contribution rows are accumulated into the output row itself, so several rows
				// for one secretaria add up.
				dtrZAR = dstRelSAR.Tables["PREVIDENCIA"].Select("EMPRE_SERVI = '" + dtRUO["CODIG_SECRE"] + "'");
				foreach (DataRow dtrAR in dtrZAR) 
				{
					auxPat = Funcoes.StrToCurr(dtrAR["VALOR_PATRO"].ToString());
					auxGIL = Funcoes.StrToCurr(dtrAR["GILRA_SEPAR"].ToString());
					// The main employer share excludes GILRAT: VALOR_PATRO 1100.00 with
					// GILRA_SEPAR 100.00 adds 1000.00 here, 100.00 to GILRAT and 1100.00 to the
					// total.
					dtRAux["PATRONAL_20"] = (Funcoes.StrToCurr(dtRAux["PATRONAL_20"].ToString()) + (auxPat - auxGIL)).ToString();
					dtRAux["GILRAT"] = (Funcoes.StrToCurr(dtRAux["GILRAT"].ToString()) + auxGIL).ToString();
					dtRAux["TOTAL_PATRONAL_INSS"] = (Funcoes.StrToCurr(dtRAux["TOTAL_PATRONAL_INSS"].ToString()) + auxPat).ToString();
				}
				// These three contribution columns hold unformatted numbers, unlike the
				// "n"-formatted earnings, deductions and net.
				tblRDup.Rows.Add(dtRAux);
			}
			utils.finalParada();
			dstRelSAR.Dispose();
			infoBD.frmPrin.remVlrVar("INTEGR_CONTAB");
			return tblRDup;
		}
	}
}
