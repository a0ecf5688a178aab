/*
 * Turns a payroll query into a per-budget-unit summary. Rows are grouped by link code
 * (CODIG_VINCU) and by unit (EMPRE_SERVI, plus SETOR_SERVI when OrdConfer is "4"). At each unit
 * change the collected tables either go to impResumo for printing or, in accounting mode, into an
 * auxContabil through montTblContab. In accounting mode the totals are then reshaped into a
 * synthetic table and two analytic tables. These are written as three Excel files and a
 * fixed-width txt file, a per-unit integration report is printed, and the file names are recorded
 * in the in-memory "INTEGRA" XML. setTblIntegr appends a unit's summary rows and a pension row to
 * a result DataSet and creates those tables on its first call.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Componentes.SYRELIN.Bases;
using comum;

namespace Folha.classes
{
	public partial class RelFecham
	{
		public void impResSecre(string sql, bool cpt13, bool ehContab, int codUC, int sitFunc, string auxTitulo, string tpFolha)
		{
			string NomArq = "";
			int lenPerc = 0;
			string tempDir="";
			if (ehContab)
			{
				// The file is placed in the temp folder for the current competence, which is
				// created on demand.
				tempDir = forms.frmFolha.getPathTemp(compet);
				if (!System.IO.Directory.Exists(tempDir)) System.IO.Directory.CreateDirectory(tempDir);
				NomArq = tempDir + "\\" + tpFolha + "_Integracao";
				if (sitFunc==-1) NomArq += "Filtro";
				else if (sitFunc==2)	
					NomArq += "Concursados";
				else if (sitFunc==3)
					NomArq += "Temporarios";
				else NomArq += "Todos";
				// A non-empty title is added to the file name with its accents removed and spaces
				// turned into underscores.
				if (!auxTitulo.Equals(""))
					NomArq += Funcao.RemoveAcento(auxTitulo).Replace(" ","_");
				NomArq += ".xls";
			}
			if (ehContab && NomArq.Equals("")) return;
			bool limitLinTot=false;
			utils.inicParada("AGUARDE, preparando a Visualização...");
			// cont is created only in accounting mode, and every later use of it sits behind an
			// ehContab check.
			auxContabil cont = null;
			if (ehContab)
				cont = new auxContabil();
			string filtro = getWhere(sql);
			bool impAbort=false;
			string codTodos = "";
			double totVence=0, totDesc=0;
			double auxVlr;
			DataTable dtRes = new DataTable();
			DataTable dtResTot = new DataTable();
			string codAux="",codUO="";
			int qtdFUncUO=0;
			// The grouping below needs the rows sorted so that each link code and each unit forms
			// one contiguous run. Otherwise the same unit would be flushed more than once.
			DataSet ds = infoBD.ObjConexao.getDataSet(sql,ref infoBD.Conn);
			report.LinTitDetal = new string[] {"EVENTORPMCF25-L|REFRPMCF12-R|VANTAGENSRPMCF14-R|DESCONTOSRPMCF14-R|LIQUIDORPMCF14-R|"};
			foreach (DataRow rDesp in ds.Tables[0].Rows)
			{
				// On cancel the loop breaks, but the final flush after the loop still runs on the
				// partial data. impAbort then skips the accounting stage and the print preview.
				if (utils.cancParada(ds.Tables[0].Rows.Count,true))
				{
					impAbort=true;
					break;
				}
				codUO = rDesp["EMPRE_SERVI"].ToString();
				if (report.OrdConfer.Equals("4")) codUO += "_"+rDesp["SETOR_SERVI"].ToString();
				// On the first row codTodos is empty, so nothing is flushed. After that, each
				// change of link code closes the previous link.
				if (codTodos.Equals("") || !codTodos.Equals(rDesp["CODIG_VINCU"].ToString()))
				{
					if (!codTodos.Equals(""))
					{
						// The closing link is counted before the unit test, so a flush includes
						// it. For links A, A, B in unit 1 and then C in unit 2: at B the count is
						// 1, and at C it becomes 2 and unit 1 is flushed with 2. A unit change is
						// only noticed when the link code also changes.
						qtdFUncUO++;
						if (!codAux.Equals(codUO))
						{
							// The title is set before addSubTit runs for the new row.
							this.report.LinTitulo[2] = "UN. ORCAMENTARIA: "+FDescSecret;
							ajustTblCont(ref dtRes,codAux);
							if (ehContab)
							{
								cont.montTblContab(dtRes,codAux,lenPerc);
							}
							else
								impResumo(dtResTot,null,qtdFUncUO,"DA UN. ORCAMENTARIA",FDescSecret,true,filtro+" and RF.EMPRE_SERVI = "+codAux,cpt13,dtRes,null,false);
							// Both tables and the counter are cleared so that the next unit starts
							// empty.
							dtResTot.Rows.Clear();
							dtRes.Rows.Clear();
							qtdFUncUO=0;
							addSubTit(rDesp,false);
						}
					}
				}
				// A value that cannot be parsed counts as 0.
				auxVlr = Funcoes.StrToCurrDef(rDesp["VALOR_EVENT"].ToString(),0);
				if (rDesp["TIPO_EVENT"].ToString().Equals("V"))
					totVence+=auxVlr;
				else
					totDesc+=auxVlr;
				carrTblRes(ref dtResTot,ref dtRes,rDesp,compet);
				// These keys hold the current row's values and are compared against the next row.
				codTodos = rDesp["CODIG_VINCU"].ToString();
				if (report.OrdConfer.Equals("4")) codAux = rDesp["EMPRE_SERVI"].ToString()+"_"+rDesp["SETOR_SERVI"].ToString();
				else codAux = rDesp["EMPRE_SERVI"].ToString();
				addSubTit(rDesp,false);
			}
			// The last unit is flushed here. If the query returned no rows, this still runs once
			// with codAux empty and a count of 1.
			qtdFUncUO++;
			report.LinTitulo[2] = "UN. ORCAMENTARIA: "+FDescSecret;
			ajustTblCont(ref dtRes,codAux);
			if (ehContab)
			{
				cont.montTblContab(dtRes,codAux,lenPerc);
			}
			else
				impResumo(dtResTot,null,qtdFUncUO,"DA UN. ORCAMENTARIA",FDescSecret,true,filtro+" and RF.EMPRE_SERVI = "+codAux.ToString(),cpt13,dtRes,null,false);
			utils.finalParada();
			// Accounting output is produced only when the loop finished without a cancel.
			if (ehContab && !impAbort)
			{
				utils.inicParada("Aguarde, ajustando dados...");
				// DESCR_UO is filled for each unit row by looking up its code in SECRETARIA; it
				// stays empty when no match is found.
				cont.TblSintec.Columns.Add("DESCR_UO");
				string sqlUO = "select CODIG_SECRE, DESCR_SECRE from SECRETARIA order by CODIG_SECRE";
				DataSet UOs = infoBD.ObjConexao.getDataSet(sqlUO,ref infoBD.Conn);
				report.TipImpr='9';
				// The PDF name is built from the Excel name's folder and base name. For example,
				// ...\MENSAL_IntegracaoTodos.xls gives Nome "MENSAL_IntegracaoTodos" and
				// ...\MENSAL_IntegracaoTodos.pdf.
				forms.frmVisReport.DirSalvAutom = Funcao.getDirArq(NomArq);
				System.IO.FileInfo auxFile = new System.IO.FileInfo(NomArq);
				report.Nome = auxFile.Name;
				if (report.Nome.LastIndexOf(".")>=0)
					report.Nome = report.Nome.Remove(report.Nome.LastIndexOf("."));
                auxFile = null;
                string NomArqPDF = forms.frmVisReport.DirSalvAutom + "\\" + report.Nome + ".pdf";
				string descrCpo="";
				// TblSirhu gets one row per pair of synthetic row and valid element column, always
				// marked budgetary ("S").
				DataTable TblSirhu = new DataTable();
				TblSirhu.Columns.Add("UO");
				TblSirhu.Columns.Add("DESCR_UO");
				TblSirhu.Columns.Add("FUNCAO");
				TblSirhu.Columns.Add("SUB_FUNCAO");
				TblSirhu.Columns.Add("PROGRAMA");
				TblSirhu.Columns.Add("PROJ_ATIV");
				TblSirhu.Columns.Add("ELEMENTO");
				TblSirhu.Columns.Add("ORCAMENTARIO");
				TblSirhu.Columns.Add("VALOR");
				DataTable TblAnalitElem = new DataTable();
				TblAnalitElem.Columns.Add("ELEMENTO");
				TblAnalitElem.Columns.Add("EVENTO");
				TblAnalitElem.Columns.Add("VALOR");
				DataTable TblAnalitUO = new DataTable();
				TblAnalitUO.Columns.Add("UO");
				TblAnalitUO.Columns.Add("ELEMENTO");
				TblAnalitUO.Columns.Add("EVENTO");
				TblAnalitUO.Columns.Add("VALOR");
				DataRow rIns;
				DataRow rUO;
				PlanoFolha planoFolha;
				bool jaSomouVct = false;//somou vencimento
				string descrCorrigida = "";

				foreach (DataRow rSec in cont.TblSintec.Rows)
				{
					// The reset is done per unit row, so the deduction below is taken at most once
					// per row.
					jaSomouVct = false; //somou vencimento
                    rUO = utils.getLinhaTBL(UOs.Tables[0],"CODIG_SECRE",rSec["UO"].ToString());
					if (rUO!=null) rSec["DESCR_UO"] = rUO["DESCR_SECRE"].ToString();
					for (int i=0;i<cont.TblSintec.Columns.Count;i++)
					{
						if (PlanoFolha.ehElemValid(cont.TblSintec.Columns[i].ColumnName))
						{
							rIns = TblSirhu.NewRow();
							rIns["UO"] = rSec["UO"].ToString();
							rIns["DESCR_UO"] = rSec["DESCR_UO"].ToString();
							rIns["FUNCAO"] = rSec["FUNCAO"].ToString();
							rIns["SUB_FUNCAO"] = rSec["SUB_FUNCAO"].ToString();
							rIns["PROGRAMA"] = rSec["PROGRAMA"].ToString();
							rIns["PROJ_ATIV"] = rSec["PROJATIV"].ToString();
							rIns["ELEMENTO"] = Funcoes.FmtElement(cont.TblSintec.Columns[i].ColumnName,true);
							rIns["ORCAMENTARIO"] = "S";
							rIns["VALOR"] = getVlrCpoAux(rSec,cont.TblSintec.Columns[i].ColumnName);
							descrCorrigida = PlanoFolha.getDescrResum(cont.TblSintec.Columns[i].ColumnName,ref descrCpo);
							// Only the first column in column order whose summary description
							// starts with VCTO_ has DEDUCAO_D subtracted, even when its value is
							// 0. For example, VCTO_EFET 1000, VCTO_CONTR 500 and DEDUCAO_D 100
							// give 900 and 500.
							if (descrCorrigida.StartsWith("VCTO_"))
								if (!jaSomouVct)
								{
									rIns["VALOR"] = (Funcoes.StrToCurrDef(rIns["VALOR"].ToString(),0) - getVlrCpoAux(rSec,"DEDUCAO_D"));
									jaSomouVct = true;
								}
							TblSirhu.Rows.Add(rIns);
						}
					}
					rUO = null;
				}
				// cpoVerif is a pipe-delimited list of column names that is passed to every Excel
				// export.
				string cpoVerif = "|VALOR|";
				foreach (DataRow rElem in cont.TblElement.Rows)
				{
					// An empty summary falls back to the element code. The summary is then
					// prefixed with ElemExib (or the code when ElemExib is empty) if the plan
					// lookup succeeds, and otherwise with the code.
					if (rElem["DESCR_RESUM"].ToString().Equals("")) rElem["DESCR_RESUM"] = rElem["ELEMENTO"].ToString();
					planoFolha = new PlanoFolha();
					planoFolha.Chave.Value = rElem["ELEMENTO"].ToString();
                    if (planoFolha.setVlrObjChave())
					{
						if (planoFolha.ElemExib.Value.ToString().Equals(""))
							planoFolha.ElemExib.Value = planoFolha.Chave.Value;
						rElem["DESCR_RESUM"] = planoFolha.ElemExib.Value.ToString() + " " + rElem["DESCR_RESUM"].ToString();
					}
					else rElem["DESCR_RESUM"] = rElem["ELEMENTO"].ToString() + " " + rElem["DESCR_RESUM"].ToString();
					if (limitLinTot)
					{
						TblSirhu.Columns[rElem["ELEMENTO"].ToString()].ColumnName = rElem["DESCR_RESUM"].ToString();
						cpoVerif += rElem["DESCR_RESUM"].ToString() + "|%";
					}
                    else if (Funcoes.columExist(cont.TblSintec,rElem["ELEMENTO"].ToString()))
						cpoVerif += cont.TblSintec.Columns[rElem["ELEMENTO"].ToString()].ColumnName + "|";
                    // The element label is written only on its first analytic row, and the rows
                    // after it get an empty label.
                    DataRow[] rAuxAnalit = cont.TblAnalitElem.Select("ELEMENTO = '"+rElem["ELEMENTO"].ToString()+"'");
					string elemAux = Funcoes.FmtElement(rElem["ELEMENTO"].ToString(),false);
					if (limitLinTot)
						elemAux = PlanoFolha.getDescrResum(elemAux,ref descrCpo);
					foreach (DataRow rAuxAnal in rAuxAnalit)
					{
						rIns = TblAnalitElem.NewRow();
						rIns["ELEMENTO"] = elemAux;
						rIns["EVENTO"] = rAuxAnal["DESCRICAO"].ToString();
						rIns["VALOR"] = rAuxAnal["VALOR"].ToString();
						TblAnalitElem.Rows.Add(rIns);
						elemAux = "";
					}
				}
				// These six fixed fields follow the elements in both analytic tables and in
				// cpoVerif, labelled with their raw names.
				string[] opcSME = {"SAL_FAMILIA","SAL_MATERNIDADE","DEMAIS_RESSARC","DEDUCAO_V","DEDUCAO_D","DESCONTO_FOLHA"};
				foreach (string elemSme in opcSME)
				{
					cpoVerif += elemSme + "|";
					DataRow[] rAuxAnalit = cont.TblAnalitElem.Select("ELEMENTO = '"+elemSme+"'");
					string elemAux = elemSme;
					foreach (DataRow rAuxAnal in rAuxAnalit)
					{
						rIns = TblAnalitElem.NewRow();
						rIns["ELEMENTO"] = elemAux;
						rIns["EVENTO"] = rAuxAnal["DESCRICAO"].ToString();
						rIns["VALOR"] = rAuxAnal["VALOR"].ToString();
						TblAnalitElem.Rows.Add(rIns);
						elemAux = "";
					}
				}
				// Units come from SECRETARIA in code order. The unit description appears only on
				// the first element row written for that unit.
				foreach (DataRow rUOs in UOs.Tables[0].Rows)
				{
					string descrUO = rUOs["DESCR_SECRE"].ToString();
					foreach (DataRow rElem in cont.TblElement.Rows)
					{
						// UO_ELEMENTO keys take the form "unitcode;element".
						DataRow[] rAuxAnalit = cont.TblAnalitUO.Select("UO_ELEMENTO = '"+rUOs["CODIG_SECRE"].ToString()+";"+rElem["ELEMENTO"].ToString()+"'");
						string elemAux = Funcoes.FmtElement(rElem["ELEMENTO"].ToString(),false);
						if (limitLinTot)
							elemAux = PlanoFolha.getDescrResum(elemAux,ref descrCpo);
						foreach (DataRow rAuxAnal in rAuxAnalit)
						{
							rIns = TblAnalitUO.NewRow();
							rIns["UO"] = descrUO;
							rIns["ELEMENTO"] = elemAux;
							rIns["EVENTO"] = rAuxAnal["DESCRICAO"].ToString();
							rIns["VALOR"] = rAuxAnal["VALOR"].ToString();
							TblAnalitUO.Rows.Add(rIns);
							elemAux = "";
							descrUO = "";
						}
					}
					foreach (string elemSme in opcSME)
					{
						DataRow[] rAuxAnalit = cont.TblAnalitUO.Select("UO_ELEMENTO = '"+rUOs["CODIG_SECRE"].ToString()+";"+elemSme+"'");
						string elemAux = elemSme;
						foreach (DataRow rAuxAnal in rAuxAnalit)
						{
							rIns = TblAnalitUO.NewRow();
							rIns["UO"] = descrUO;
							rIns["ELEMENTO"] = elemAux;
							rIns["EVENTO"] = rAuxAnal["DESCRICAO"].ToString();
							rIns["VALOR"] = rAuxAnal["VALOR"].ToString();
							TblAnalitUO.Rows.Add(rIns);
							elemAux = "";
						}
					}
				}
				// The last-line description is the report's first title line, with " - " and
				// auxTitulo added when a title was given.
				string descrUltLin = report.LinTitulo[0];
				if (!auxTitulo.Equals(""))
					descrUltLin+=" - "+auxTitulo;
				DataTable tblFolha=new DataTable();
				if (limitLinTot)
				{
					tblFolha.Columns.Add("UO");
					tblFolha.Columns.Add("BRUTO_FOPAG");
					tblFolha.Columns.Add("DESCO_FOPAG");
					tblFolha.Columns.Add("LIQUI_FOPAG");
					tblFolha.Columns.Add("REMUNERACAO");
					tblFolha.Columns.Add("HORA_EXTRA");
					tblFolha.Columns.Add("AUX_ALIMENT");
					tblFolha.Columns.Add("VALE_TRANSP");
					tblFolha.Columns.Add("SAL_FAMILIA");
					tblFolha.Columns.Add("SAL_MATERNIDADE");
					tblFolha.Columns.Add("PATRONAL");
					tblFolha.Columns.Add("APAGAR");
					tblFolha.Columns.Add("LIQUIDAR");
					tblFolha.Columns.Add("OBSERVACAO");
					foreach (DataRow rFolha in TblSirhu.Rows)
					{
						rIns = tblFolha.NewRow();
						rIns["UO"] = rFolha["UO"].ToString();
						rIns["BRUTO_FOPAG"] = getVlrCpoAux(rFolha,"DEDUCAO_V") + getVlrCpoAux(rFolha,"VCTO_CONTR") +
									getVlrCpoAux(rFolha,"VCTO_EFET") + getVlrCpoAux(rFolha,"HORA_EXTRA_CONT") + getVlrCpoAux(rFolha,"HORA_EXTRA_EFET") +
									getVlrCpoAux(rFolha,"AUX_ALIMENT") + getVlrCpoAux(rFolha,"VALE_TRANSP") - getVlrCpoAux(rFolha,"DEDUCAO_D");
						rIns["DESCO_FOPAG"] = getVlrCpoAux(rFolha,"DESCONTO_FOLHA");
						rIns["LIQUI_FOPAG"] = Funcoes.StrToCurrDef(rIns["BRUTO_FOPAG"].ToString(),0) - Funcoes.StrToCurrDef(rIns["DESCO_FOPAG"].ToString(),0);
						rIns["REMUNERACAO"] = getVlrCpoAux(rFolha,"VCTO_CONTR") + getVlrCpoAux(rFolha,"VCTO_EFET") - getVlrCpoAux(rFolha,"DEDUCAO_D");
						rIns["HORA_EXTRA"] = getVlrCpoAux(rFolha,"HORA_EXTRA_CONT") + getVlrCpoAux(rFolha,"HORA_EXTRA_EFET");
						rIns["AUX_ALIMENT"] = getVlrCpoAux(rFolha,"AUX_ALIMENT");
						rIns["VALE_TRANSP"] = getVlrCpoAux(rFolha,"VALE_TRANSP");
						rIns["SAL_FAMILIA"] = getVlrCpoAux(rFolha,"SAL_FAMILIA");
						rIns["SAL_MATERNIDADE"] = getVlrCpoAux(rFolha,"SAL_MATERNIDADE");
						rIns["PATRONAL"] = getVlrCpoAux(rFolha,"PATRONAL");
						rIns["APAGAR"] = Funcoes.StrToCurrDef(rIns["REMUNERACAO"].ToString(),0) - Funcoes.StrToCurrDef(rIns["DESCO_FOPAG"].ToString(),0);
						rIns["LIQUIDAR"] = rIns["REMUNERACAO"].ToString();
						rIns["OBSERVACAO"] = descrUltLin;
						tblFolha.Rows.Add(rIns);
					}
					for (int i=1;i<tblFolha.Columns.Count;i++)
						if (cpoVerif.IndexOf("|"+tblFolha.Columns[i].ColumnName+"|")<0)
							cpoVerif += tblFolha.Columns[i].ColumnName + "|";
					TblSirhu.Dispose();
					TblSirhu = tblFolha;
				}
				else
				{
					// Prints one block per unit. Any change to rSec here happens after TblSirhu
					// was filled, so it affects only the printed lines.
					double tFopag, tDesco, tLiqFop, tOutCon;
					string strAux;
					int qtdElem;
					foreach (DataRow rSec in cont.TblSintec.Rows)
					{
						report.titulo();
						report.linhNormal("RESUMO PARA A INTEGRACAO COM A CONTABILIDADE","");
						report.linhNormal(descrUltLin,"");
						report.linhNormal("UNIDADE ORCAMENTARIA: "+rSec["DESCR_UO"].ToString(),"ID_LINHAAPOS");
						// Gross equals DEDUCAO_V minus DEDUCAO_D plus every valid element column
						// not starting with 319013, where blank cells are set to "0". For example,
						// 50 - 20 + 1000 + 200 = 1230.
						tFopag = 	getVlrCpoAux(rSec,"DEDUCAO_V") - getVlrCpoAux(rSec,"DEDUCAO_D");
						tOutCon = 0;
						for (int i=0;i<cont.TblSintec.Columns.Count;i++)
						{
							if (PlanoFolha.ehElemValid(cont.TblSintec.Columns[i].ColumnName))
							{
								if (!cont.TblSintec.Columns[i].ColumnName.StartsWith("319013"))
								{
									if (rSec[cont.TblSintec.Columns[i].ColumnName].ToString().Trim().Equals(""))
										rSec[cont.TblSintec.Columns[i].ColumnName] = "0";
									else
										tFopag += getVlrCpoAux(rSec,cont.TblSintec.Columns[i].ColumnName);
								}
							}
						}
						tDesco = getVlrCpoAux(rSec,"DESCONTO_FOLHA");
						strAux = "BRUTO: "+tFopag.ToString("n")+
								"RPMCF26-L|DESCONTOS: "+tDesco.ToString("n")+
								"RPMCF26-C|LIQUIDO: "+(tFopag-tDesco).ToString("n")+
								"RPMCF27-R|";
						report.linhNormal(strAux,"ID_LINHAAPOSID_BOLDID_ITALIC");
						if (Empresa.NatJurid.Equals("1155"))
							report.linhNormal("PIS/PASEP: "+Math.Round(tFopag*1/100,2).ToString("n"),"ID_LINHAAPOSID_BOLDID_ITALIC");
						report.linhNormal("FUNCAORPMCF7-L|SUB-FUNC.RPMCF10-L|PROGRAMARPMCF9-L|PJ-ATRPMCF7-L|ELEMENTORPMCF15-L|DESCRICAORPMCF17-L|VALORRPMCF14-R|","ID_LINHAAPOS");
						jaSomouVct = false; //somou vencimento
						for (int i=0;i<cont.TblSintec.Columns.Count;i++)
						{
							string nomeCpo = cont.TblSintec.Columns[i].ColumnName;
							descrCorrigida = PlanoFolha.getDescrResum(nomeCpo,ref descrCpo);
							if (rSec[cont.TblSintec.Columns[i].ColumnName].ToString().Trim().Equals(""))
								rSec[cont.TblSintec.Columns[i].ColumnName] = "0";
							// The first positive VCTO_ column is stored net of DEDUCAO_D, while
							// tOutCon sums the original positive values. For example, VCTO_EFET
							// 1000, VCTO_CONTR 500 and DEDUCAO_D 100 print 900 and 500, and
							// tOutCon becomes 1500 before the deduction.
							if (descrCorrigida.StartsWith("VCTO_"))
							{
								auxVlr = getVlrCpoAux(rSec,cont.TblSintec.Columns[i].ColumnName);
								if (auxVlr>0)
								{
									if (!jaSomouVct)
									{
										rSec[cont.TblSintec.Columns[i].ColumnName] = (auxVlr-getVlrCpoAux(rSec,"DEDUCAO_D"));
										jaSomouVct=true;
									}
									tOutCon += auxVlr;
								}
							}
							if (PlanoFolha.ehElemValid(cont.TblSintec.Columns[i].ColumnName))
							{
								auxVlr = getVlrCpoAux(rSec,cont.TblSintec.Columns[i].ColumnName);
								// Zero values are not printed.
								if (auxVlr!=0)
									report.linhNormal(rSec["FUNCAO"].ToString()+"RPMCF7-L|"+rSec["SUB_FUNCAO"].ToString()+"RPMCF10-L|"+rSec["PROGRAMA"].ToString()+
												"RPMCF9-L|"+Funcoes.FmtPjtAtiv(rSec["PROJATIV"].ToString())+
												"RPMCF7-L|"+Funcoes.FmtElement(cont.TblSintec.Columns[i].ColumnName,true)+
												"RPMCF15-L|"+descrCorrigida+"RPMCF17-L|"+auxVlr.ToString("n")+"RPMCF14-R|","");
							}
						}
						// The deduction is taken once from the total, so 1500 becomes 1400, and
						// the amount to pay is then 1400 minus DESCONTO_FOLHA.
						if (tOutCon>0) tOutCon -= getVlrCpoAux(rSec,"DEDUCAO_D");
						report.linhNormal("VLR A PAGAR: "+(tOutCon-getVlrCpoAux(rSec,"DESCONTO_FOLHA")).ToString("n")+
									"RPMCF40-L|VENCIMENTOS A LIQUIDAR: "+tOutCon.ToString("n")+"RPMCF39-R|","ID_LINHAAPOSID_BOLD");
						report.linhNormal("LANCAMENTOS EXTRA-ORCAMENTARIOSRPMCF79-C|","ID_BOLDID_ITALIC");
						report.linhNormal("RPMCF28-L|PAGAMENTOS ANTECIPADOSRPMCF51-L|","ID_ITALIC");
						report.linhNormal("RPMCF33-L|SAL. FAMILIARPMCF32-L|"+getVlrCpoAux(rSec,"SAL_FAMILIA").ToString("n")+"RPMCF14-R|","");
						report.linhNormal("RPMCF33-L|SAL. MATERNIDADERPMCF32-L|"+getVlrCpoAux(rSec,"SAL_MATERNIDADE").ToString("n")+"RPMCF14-R|","ID_LINHAAPOS");
						// Each consignation element other than '999' prints its unit total only
						// when that total is positive.
						DataRow[] rAux = cont.TblElement.Select("TIPO = 'E' and ELEMENTO <> '999'");
						report.linhNormal("RPMCF28-L|CONSIGNACOESRPMCF51-L|","ID_ITALIC");
						qtdElem = rAux.Length;
						foreach (DataRow rElem in rAux)
						{
							DataRow[] rAuxV = cont.TblAnalitUO.Select("UO_ELEMENTO = '"+rSec["UO"].ToString()+";"+rElem["ELEMENTO"].ToString()+"'");
							tFopag = 0;
							foreach (DataRow rAnalit in rAuxV)
								tFopag += getVlrCpoAux(rAnalit,"VALOR");
							if (tFopag>0)
							{
								strAux = "RPMCF33-L|"+rElem["DESCR_RESUM"].ToString()+"RPMCF32-L|"+tFopag.ToString("n")+"RPMCF14-R|";
								qtdElem--;
								report.linhNormal(strAux,"");
								report.ultLinha(2, null);
							}
						}
						// The '999' rows are summed first to choose between the "no defined
						// account" heading and a plain separator line.
						rAux = cont.TblElement.Select("TIPO = 'E' and ELEMENTO = '999'");
						qtdElem = rAux.Length;
						tFopag = 0;
						foreach (DataRow rElem in rAux)
						{
							DataRow[] rAuxV = cont.TblAnalitUO.Select("UO_ELEMENTO = '"+rSec["UO"].ToString()+";"+rElem["ELEMENTO"].ToString()+"'");
							foreach (DataRow rAnalit in rAuxV)
								tFopag += getVlrCpoAux(rAnalit,"VALOR");
						}
						if (tFopag>0)
							report.linhNormal("RPMCF33-L|CONSIG. SEM CONTA DEFINIDARPMCF51-L|","ID_ITALIC");
						else report.linhNormal("RPMCF79-L|","ID_LINHAANTES");
						// tFopag is not reset between '999' elements, so each printed total is
						// cumulative.
						tFopag = 0;
						foreach (DataRow rElem in rAux)
						{
							DataRow[] rAuxV = cont.TblAnalitUO.Select("UO_ELEMENTO = '"+rSec["UO"].ToString()+";"+rElem["ELEMENTO"].ToString()+"'");
							foreach (DataRow rAnalit in rAuxV)
							{
								auxVlr = getVlrCpoAux(rAnalit,"VALOR");
								strAux = "RPMCF38-L|"+rAnalit["DESCRICAO"].ToString()+"RPMCF27-L|"+auxVlr.ToString("n")+"RPMCF14-R|";
								report.linhNormal(strAux,"");
								report.ultLinha(2, null);
								tFopag += auxVlr;
							}
							if (tFopag>0)
							{
								strAux = "RPMCF33-L|TOTAL SEM CONTA DEFINIDARPMCF32-L|"+tFopag.ToString("n")+"RPMCF14-R|";
								report.linhNormal(strAux,"ID_LINHAAPOSID_BOLD");
							}
						}
					}
				}
				utils.finalParada();
                //informação de arquivos
                int ixPos = NomArq.IndexOf(tempDir)+tempDir.Length+1;
                string[] arrArq = {NomArq.Insert(ixPos,"Sintetico"),NomArq.Insert(ixPos,"PorElemento"),NomArq.Insert(ixPos,"PorUOeElemento")};
				ModelPers.getExcelTblOleDb(TblSirhu,"",arrArq[0],true,cpoVerif);
				ModelPers.getExcelTblOleDb(TblAnalitElem,"",arrArq[1],true,cpoVerif);
				ModelPers.getExcelTblOleDb(TblAnalitUO,"",arrArq[2],true,cpoVerif);

				//GERA O TXT ALEM DO EXCEL
				utils.inicParada("Aguarde, gerando o arquivo txt...");
				// The txt file takes the Excel name with .txt, is overwritten, and uses the system
				// default encoding.
				System.IO.StreamWriter arq = new System.IO.StreamWriter(NomArq.Replace(".xls",".txt"),false,System.Text.Encoding.Default);
				foreach (DataRow rAtu in TblSirhu.Rows)
				{
					// The return value is ignored, so this loop cannot be cancelled.
					utils.cancParada(TblSirhu.Rows.Count,false);
					// Fixed-width layout: UO 7, description 40, function 2, subfunction 3, program
					// 4, project 4, element digits right-padded with '0' to 10, flag 1, and value
					// 15, formatted with "n" and its group separators.
					arq.WriteLine(utils.fmtTextArq('N',rAtu["UO"].ToString(),7)+
							utils.fmtTextArq('A',rAtu["DESCR_UO"].ToString(),40)+
							utils.fmtTextArq('N',rAtu["FUNCAO"].ToString(),2)+
							utils.fmtTextArq('N',rAtu["SUB_FUNCAO"].ToString(),3)+
							utils.fmtTextArq('N',rAtu["PROGRAMA"].ToString(),4)+
							utils.fmtTextArq('N',rAtu["PROJ_ATIV"].ToString(),4)+
							Funcao.soNumero(rAtu["ELEMENTO"].ToString()).PadRight(10,'0')+
							utils.fmtTextArq('A',rAtu["ORCAMENTARIO"].ToString(),1)+
							utils.fmtTextArq('N',Funcoes.StrToCurrDef(rAtu["VALOR"].ToString(),0).ToString("n"),15));
				}               
				arq.Close();
				arq.Dispose();
				arq = null;
				utils.finalParada();
				TblSirhu.Dispose();
				TblSirhu = null;
				tblFolha.Dispose();
				tblFolha = null;
				TblAnalitElem.Dispose();
				TblAnalitElem = null;
				TblAnalitUO.Dispose();
				TblAnalitUO = null;
				UOs.Dispose();
				UOs = null;
				cont.fechTbls();
				cont = null;

				//adiciona o nome do arquivo ao XML
				report.finalPag();
				report.visualiza();
				// the folder served this preview only: later previews save no PDF into it
				forms.frmVisReport.DirSalvAutom = "";
				int vezXML = 0;
				// The existing file list is read from memory, or a new one-column table is built.
				// The three Excel names and the PDF name are appended, and the list is stored
				// back. Repeated runs add entries again.
				string xmlPagtos = infoBD.frmPrin.getXMLMemor("INTEGRA", ref vezXML);
				DataSet ds1 = null;
				if (!xmlPagtos.Equals(""))
					ds1 = Funcoes.getDsXML(xmlPagtos);
				else {ds1 = new DataSet();ds1.Tables.Add();ds1.Tables[0].Columns.Add("ARQUIVO");}
				for (int i=0;i<arrArq.Length;i++)
				{
					rIns = ds1.Tables[0].NewRow();
					rIns["ARQUIVO"] = arrArq[i];
					ds1.Tables[0].Rows.Add(rIns);
				}
				rIns = ds1.Tables[0].NewRow();
				rIns["ARQUIVO"] = NomArqPDF;
				ds1.Tables[0].Rows.Add(rIns);
				infoBD.frmPrin.addXMLMemor("INTEGRA",Funcoes.getXMLTblSemAjust(ds1.Tables[0]));
				ds1.Dispose();
				ds1 = null;
			}
			report.finalPag();
			if (!ehContab)
			{
				// In print mode the report is named relResSecret and is shown only if not
				// cancelled.
				report.Nome = "relResSecret";
				if (!impAbort)
					report.visualiza();
			}
		}//impResSecre


		/// <summary>
		/// Needs a SECRETARIA row for codEmpre, because the lookup result is used without a check.
		/// The unit's QUANT_FUNCI is increased by qtdFUncUO.
		/// </summary>
		private void setTblIntegr(ref DataSet result, ResRes resResSecr, string codEmpre, string codSetor, int qtdFUncUO)
		{
			DataRow rIns;
			rIns = utils.getLinhaTBL(result.Tables["SECRETARIA"],"CODIG_SECRE",codEmpre);
			rIns["QUANT_FUNCI"] = (Funcoes.StrToInt(rIns["QUANT_FUNCI"].ToString())+qtdFUncUO).ToString();
			// A name that is missing returns null, so RESUMO and PREVIDENCIA are created only on
			// the first call. RESUMO copies the TblComEvt schema.
			if (result.Tables["RESUMO"]==null)
			{
				result.Tables.Add(resResSecr.TblComEvt.Clone());
				result.Tables[result.Tables.Count-1].TableName = "RESUMO";
				result.Tables[result.Tables.Count-1].Columns.Add("EMPRE_SERVI");
				result.Tables[result.Tables.Count-1].Columns.Add("SETOR_SERVI");
				result.Tables.Add(new DataTable());
				result.Tables[result.Tables.Count-1].TableName = "PREVIDENCIA";
				result.Tables[result.Tables.Count-1].Columns.Add("EMPRE_SERVI");
				result.Tables[result.Tables.Count-1].Columns.Add("SETOR_SERVI");
				result.Tables[result.Tables.Count-1].Columns.Add("TIPO_GPS");
				result.Tables[result.Tables.Count-1].Columns.Add("BASE_CALCU");
				result.Tables[result.Tables.Count-1].Columns.Add("VALOR_PATRO");
				result.Tables[result.Tables.Count-1].Columns.Add("GILRA_SEPAR");
			}
			// Every TblComEvt row is copied as strings and tagged with the unit and sector.
			foreach (DataRow rAux in resResSecr.TblComEvt.Rows)
			{
				rIns = result.Tables["RESUMO"].NewRow();
				for (int i=0;i<resResSecr.TblComEvt.Columns.Count;i++)
					rIns[resResSecr.TblComEvt.Columns[i].ColumnName] = rAux[resResSecr.TblComEvt.Columns[i].ColumnName].ToString();
				rIns["EMPRE_SERVI"] = codEmpre;
				rIns["SETOR_SERVI"] = codSetor;
				result.Tables["RESUMO"].Rows.Add(rIns);
			}
			rIns = result.Tables["PREVIDENCIA"].NewRow();
			rIns["EMPRE_SERVI"] = codEmpre;
			rIns["SETOR_SERVI"] = codSetor;
			rIns["TIPO_GPS"] = "1";
			// The base is the sum of the two GFIP bases. The patronal value is the sum of the
			// calls for true and false, and GILRA_SEPAR stores auxComDec as left after both calls.
			rIns["BASE_CALCU"] = (resResSecr.ResGFIP.BasCalSemDec + resResSecr.ResGFIP.BasCalDec).ToString();
			double auxComDec, auxSemDec, auxSemDec2, vlrCalc;
			auxComDec = 0;
			auxSemDec = 0;
			auxSemDec2 = 0;
			vlrCalc = forms.frmCompSefip.getCalcAjustPatron(compet,true,resResSecr.ResGFIP,ref auxSemDec,ref auxComDec,ref auxSemDec2,"0")+ 
					  forms.frmCompSefip.getCalcAjustPatron(compet,false,resResSecr.ResGFIP,ref auxSemDec,ref auxComDec,ref auxSemDec2,"0");
			rIns["VALOR_PATRO"] = vlrCalc.ToString();
			rIns["GILRA_SEPAR"] = auxComDec.ToString();
			result.Tables["PREVIDENCIA"].Rows.Add(rIns);
		}//setTblIntegr
	}
}
