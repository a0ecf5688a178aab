/*
 * Builds pay slips and related payroll listings from the payroll database. The main helper takes a
 * query result with one row per event and groups the rows by an employee key. Each group is passed
 * to CtChDirInd, which fills a shared KitContChq. The filled kit is then shown as a text report,
 * rendered to PDF, merged into a user-chosen document model, or exported as XML or Access tables.
 * The public entry points each load or build that dataset first. Separate methods print a
 * signature list, a GFIP summary, and a per-employee totals table for one month.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Componentes.SYRELIN.Bases;
using comum;

namespace Folha.classes
{
	public partial class RelFecham
	{
		/// <summary>
		/// Expects ds.Tables[0] to hold event rows carrying the column named by cpoMatric.
		/// tpImpressao "1" gives the text report, "3" exports the data, and other values use the
		/// graphical model. Groups are detected by comparing each row's key with the previous row's
		/// key, so rows with the same key must be adjacent or that employee's group is processed
		/// again.
		/// </summary>
		private void auxImpCtChq(DataSet ds, string tpImpressao, bool EhFolOld, bool zipArqWEB, bool acumJaGerad, string cpoMatric)
		{
			// For one specific principal CNPJ, the first table is replaced by the table built by
			// getTblModCMM. The dataset is emptied first so that the new table becomes Tables[0].
			if (Empresa.CnpjPrinc.Equals("04302816000120"))
			{
				DataTable tblMod = forms.frmFinanceiro.getTblModCMM(ds.Tables[0]);
				ds.Tables.Clear();
				ds.AcceptChanges();
				ds.Tables.Add(tblMod);
			}

			string folOk;
			string modGrafCfgCtCh;

			// MODCC_BR defaults to "1". The unbraced nested if means the model dialog only appears
			// when the config is "4" and the output is not the text report.
			modGrafCfgCtCh = utils.getCfgExtra("MODCC_BR", -1, "1");
			if (!tpImpressao.Equals("1"))
			if (modGrafCfgCtCh.Equals("4"))
			{
				// Cleared so that a cancelled dialog, or one with no option checked, leaves it
				// empty and ends the method before the wait message is shown.
				modGrafCfgCtCh = "";
				forms.frmOpcoes3 tmpFrm = new forms.frmOpcoes3();
				tmpFrm.rbOpcao_1.Text = "Impressão no modelo de papel A4";
				tmpFrm.rbOpcao_2.Text = "Impressão no modelo papel A5";
				tmpFrm.rbOpcao_3.Text = "Listar modelos de mala direta personalizados";
				if (tmpFrm.ShowDialog() == DialogResult.OK)
					if (tmpFrm.rbOpcao_1.Checked)
						modGrafCfgCtCh = "1";
					else if (tmpFrm.rbOpcao_2.Checked)
						modGrafCfgCtCh = "2";
					else if (tmpFrm.rbOpcao_3.Checked)
						modGrafCfgCtCh = "3";
				tmpFrm.Dispose();
				if (modGrafCfgCtCh.Equals(""))
					return;
			}

			// Opens the wait state that the loop polls through cancParada. It is closed by
			// finalParada after the loop.
			utils.inicParada("AGUARDE, montando a Visualização...");

			// Kept in a class field, which the old-payroll event adjustment below reads instead of
			// the parameter.
			FEhFolOld = EhFolOld;
			folOk = "";
			string creserOld = "";
			bool naoImprim = false;
			bool primCtChq = true;
			DataSet tumDS, ds3;
			DataRow[] drArr;
			int GfpSEST = 0;

			tumDS = ds3 = null;

			StreamWriter ArqTmp1 = null;

			// The kit is passed by ref to CtChDirInd for every employee group, so its tables,
			// writer and flags carry over from one group to the next.
			KitContChq KitCC = new KitContChq();

			DataSet dsTmpX;
			// Builds a pipe-delimited code list such as "|5|12|". The outer pipes let a code be
			// tested as "|code|" without "1" matching inside "12".
			dsTmpX = infoBD.ObjConexao.getDataSet("select CODIG_TIPEV from TIPO_EVENTO where MARGE_EVENT = '1' and EVVIN_TIPEV <> 8 and EVVIN_TIPEV <> 10", ref infoBD.Conn);
			KitCC.EvtsCons = "|";
			foreach (DataRow DRx in dsTmpX.Tables[0].Rows)
				KitCC.EvtsCons = KitCC.EvtsCons + DRx["CODIG_TIPEV"].ToString() + "|";
			dsTmpX.Dispose();
			dsTmpX = null;

			DataSet dsTmpY;
			// Sector table kept for the whole loop so each employee's SEFIP category can be looked
			// up. It is disposed right after the loop.
			dsTmpY = infoBD.ObjConexao.getDataSet("select CODIG_SETOR, CATEG_SEFIP from SETOR", ref infoBD.Conn);

			// An unparseable or missing PERCE_MARGCS value becomes 0.
			KitCC.PercMarCons = Funcoes.StrToCurrDef(utils.getCfgExtra("PERCE_MARGCS", -1, "0"), 0);
			KitCC.ModGraf = "1";
			KitCC.ImpCabInst = utils.getCfgExtra("CABEC_FMPREIMP", -1, "1").Equals("1");

			// ModGraf starts as "1". Only new-format payrolls honour a choice of "2" or "3".
			if (!EhFolOld)
				if (modGrafCfgCtCh.Equals("2"))
				    KitCC.ModGraf = "2";
				else if (modGrafCfgCtCh.Equals("3"))
				    KitCC.ModGraf = "3";


			// Captures the numeric model before "2" is folded into "1". The PDF branch uses it to
			// choose logos. For example, a choice of "2" gives iTmp 2 and ModGraf "1", so the PDF
			// gets left, right and watermark logos.
			int iTmp = Funcoes.StrToInt(KitCC.ModGraf);

			if (KitCC.ModGraf == "2")
				KitCC.ModGraf = "1";

			// The output type overrides the model: "3" forces "1" and "1" forces "0". The final
			// value is "0" for the text report, "1" for PDF or export, and "3" for mail merge.
			if (tpImpressao.Equals("3"))
				KitCC.ModGraf = "1";

			if (tpImpressao.Equals("1"))
				KitCC.ModGraf = "0";


			if (tpImpressao.Equals("2") && KitCC.ModGraf.Equals("2"))
				ArqTmp1 = new StreamWriter(Application.StartupPath + "\\CtChq.txt", false, System.Text.Encoding.Default);
			else if (tpImpressao.Equals("3") || KitCC.ModGraf.Equals("1") || KitCC.ModGraf.Equals("3"))
			{
				// With acumJaGerad, the tables start from the previously exported Dados_enviar.xml
				// and Itens_enviar.xml in the startup folder instead of empty ones.
				if (acumJaGerad)
				{
					tumDS = Funcoes.getDsXMLdoArq(Application.StartupPath + "\\Dados_enviar.xml");
					KitCC.TblDados = tumDS.Tables[0];
					ds3 = Funcoes.getDsXMLdoArq(Application.StartupPath + "\\Itens_enviar.xml");
					KitCC.TblItens = ds3.Tables[0];
				}
				else
				{
					// All columns are untyped. CODIG_RESUM is added only when it is the grouping
					// key. Model "3" gets the personal and department fields a merge model needs,
					// while the other models get title and header line fields.
					KitCC.TblDados = new DataTable();
					KitCC.TblDados.Columns.Add("CODIG_FOLHA");
					KitCC.TblDados.Columns.Add("CODIG_VINCU");
					if (cpoMatric.Equals("CODIG_RESUM"))
						KitCC.TblDados.Columns.Add("CODIG_RESUM");
					KitCC.TblDados.Columns.Add("CPF");
					if (KitCC.ModGraf.Equals("3"))
					{
						KitCC.TblDados.Columns.Add("COMPETENCIA");
						KitCC.TblDados.Columns.Add("DATA_CRIACAO_FOLHA");
						KitCC.TblDados.Columns.Add("NOME");
						KitCC.TblDados.Columns.Add("PIS_PASEP");
						KitCC.TblDados.Columns.Add("IDENT_NUMERO");
						KitCC.TblDados.Columns.Add("ADMISSAO");
						KitCC.TblDados.Columns.Add("SECRETARIA_NOME");
						KitCC.TblDados.Columns.Add("DEPARTAMENTO_NOME");
						KitCC.TblDados.Columns.Add("FUNCAO_NOME");
						KitCC.TblDados.Columns.Add("SIT_FUNCIONAL");
					}
					else
					{
						KitCC.TblDados.Columns.Add("ENVIO_OK");
						KitCC.TblDados.Columns.Add("TIT1");
						KitCC.TblDados.Columns.Add("TIT2");
						KitCC.TblDados.Columns.Add("TIT3");
						KitCC.TblDados.Columns.Add("LINHA1FUNC");
						KitCC.TblDados.Columns.Add("LINHA2FUNC");
						KitCC.TblDados.Columns.Add("LINHA3FUNC");
					}
					KitCC.TblDados.Columns.Add("MENS1_CTCHQ");
					KitCC.TblDados.Columns.Add("MENS2_CTCHQ");
					KitCC.TblDados.Columns.Add("MENS_BANCO");
					KitCC.TblDados.Columns.Add("SALARBASE");
					KitCC.TblDados.Columns.Add("BASEINSS");
					KitCC.TblDados.Columns.Add("BASEIRRF");
					KitCC.TblDados.Columns.Add("APLIC_FGTS");
					KitCC.TblDados.Columns.Add("VALORIRRF");
					KitCC.TblDados.Columns.Add("ALIQIRRF");
					KitCC.TblDados.Columns.Add("CODIG_VALID");
					KitCC.TblDados.Columns.Add("MARGEM_TOTAL");
					KitCC.TblDados.Columns.Add("MARGEM_UTILI");
					KitCC.TblDados.Columns.Add("MARGEM_DISPO");
					KitCC.TblDados.Columns.Add("EXCED_DIARI");

					// Item table holding one row per event line of each pay slip.
					KitCC.TblItens = new DataTable();
					KitCC.TblItens.Columns.Add("CODIG_FOLHA");
					KitCC.TblItens.Columns.Add("CODIG_VINCU");
					KitCC.TblItens.Columns.Add("CODEVENTO");
					KitCC.TblItens.Columns.Add("DESCEVENTO");
					KitCC.TblItens.Columns.Add("REFERENCIA");
					KitCC.TblItens.Columns.Add("VANTAGEM");
					KitCC.TblItens.Columns.Add("DESCONTO");
					if (cpoMatric.Equals("CODIG_RESUM"))
						KitCC.TblItens.Columns.Add("CODIG_RESUM");
				}
			}
			// Null unless the text-file writer was opened above. It is closed once after the loop.
			KitCC.ArqTxt = ArqTmp1;

			// Stays empty for old payrolls, or when the month lookup fails, so no period text is
			// passed on.
			string tmpMensImprLiq = "";
			bool utGratConfDisp = true;
			if (!EhFolOld)
				utGratConfDisp = utils.getCfgExtra("DTADM_CC", -1, "1").Equals("1");

			// Competence comes from the first row only. For example, "032024" becomes "03/2024",
			// and a found FechMES yields a period such as "01/03-31/03". With no rows, folOk stays
			// empty and nothing is shown later.
			if (ds.Tables[0].Rows.Count > 0 && !EhFolOld)
			{
				folOk = ds.Tables[0].Rows[0]["MES_FOLHA"].ToString();
				folOk = folOk.Insert(2, "/");

				FechMES folMes = new FechMES();
				folMes.Mes.Value = folOk;
				if (folMes.setVlrObjChave())
					tmpMensImprLiq = Funcoes.StrToDate(folMes.DatInic.Value.ToString()).ToString("dd/MM") + "-" + Funcoes.StrToDate(folMes.DatFinal.Value.ToString()).ToString("dd/MM");
				folMes = null;

				// The complementary-payroll flag is read through the first row's resumo and its
				// folha only, so it applies to every pay slip in this run.
				if (Funcoes.columExist(ds.Tables[0], "CODIG_RESUM"))
				{
					ResumoFolha objRF = new ResumoFolha();
					objRF.Chave.Value = ds.Tables[0].Rows[0]["CODIG_RESUM"].ToString();
					objRF.setVlrObjChave();

					Folha objFol = new Folha();
					objFol.Chave.Value = objRF.ChavFol.Value;
					objFol.setVlrObjChave();
					KitCC.EhCompl = objFol.EhCompl.Value.ToString().Equals("1");

					objRF = null;
					objFol = null;
				}
			}

			if (FEhFolOld)
				forms.frmDirf.setTpEvtFolOld(ds.Tables[0]);

			DataSet dsTmp;
			dsTmp = null;
			// For institutions with several CNPJs, the INSTI_UG XML held in memory supplies
			// per-secretaria institution data. An empty string leaves dsTmp null and skips that
			// step.
			if (frmPrincipal.EhInstiMultCNPJ())
			{
				int xInt = 0;
				string tmpStrX = infoBD.frmPrin.getXMLMemor("INSTI_UG", ref xInt);
				if (!tmpStrX.Equals(""))
					dsTmp = Funcoes.getDsXML(tmpStrX);
			}

			foreach (DataRow DR in ds.Tables[0].Rows)
			{
				DataRow DRx;

				// Cancelling stops the loop and also suppresses every output below.
				if (utils.cancParada(ds.Tables[0].Rows.Count, true))
				{
					naoImprim = true;
					break;
				}

				// Reset on each row so a previous employee's FGTS flag never carries over.
				KitCC.AplicFGTS = false;
				// The employee's key is embedded between quotes in the Select filter, which
				// returns every row with that key, not just the adjacent ones.
				if (creserOld.Equals("") || !creserOld.Equals(DR[cpoMatric].ToString()))
				{
					drArr = ds.Tables[0].Select(cpoMatric + " = '" + DR[cpoMatric].ToString() + "'");

					if (dsTmp != null)
					{
						if (drArr.Length > 0)
						{
							// Loads the institution header matching the group's adjusted
							// secretaria description. If no match is found, the current header is
							// left unchanged.
							DRx = utils.getLinhaTBL(dsTmp.Tables[0], "DESCR_SECRE", forms.frmFolha.getDescrAjust(drArr[0]["DESCR_SECRE"].ToString()));
							if (DRx != null)
							{
								frmPrincipal.carrDadInsti("", DRx);
								DRx = null;
							}
						}
					}

				    if (drArr.Length > 0)
					{
						// FGTS applies only when the employee's sector exists and its SEFIP
						// category passes frmGfip.aplicFGTS. A missing sector leaves the flag
						// false.
						DRx = utils.getLinhaTBL(dsTmpY.Tables[0], "CODIG_SETOR", drArr[0]["SETOR_SERVI"].ToString());
						if (DRx != null && forms.frmGfip.aplicFGTS(DRx["CATEG_SEFIP"].ToString()))
							KitCC.AplicFGTS = true;
					}


					// Fills KitCC with this group's pay slip and updates GfpSEST through ref.
					CtChDirInd(drArr, ref GfpSEST, ref KitCC, tmpMensImprLiq, utGratConfDisp);

					// Text layout: a blank line is added once the report passes 60 lines, and one
					// more before the very first pay slip.
					if (report.CtaLinha > 60)
						report.linhBranco();
					if (primCtChq)
					{
						report.linhBranco();

						primCtChq = false;
					}
			    }
				// Updated on every row, which is what makes only the first row of each adjacent
				// run start a new group.
				creserOld = DR[cpoMatric].ToString();
			}

		    dsTmpY.Dispose();
			dsTmpY = null;

			// Only drops the local reference. The caller's dataset is not affected.
			ds = null;
			if (KitCC.ArqTxt != null)
			{
				KitCC.ArqTxt.Close();
				KitCC.ArqTxt.Dispose();
			}

		    utils.finalParada();

			// A new-format run without a competence (no rows) shows nothing.
			if (folOk.Equals("") && !EhFolOld)
				naoImprim = true;

		    if (!naoImprim)
			{
				if (tpImpressao.Equals("2") && KitCC.ModGraf.Equals("2"))
				{
					string StrFModCH;
					// Pipe-separated KEY=value pairs handed to FolAuxDLL.
					StrFModCH = "TIT1=" + KitCC.Linh1Tit + "|TIT2=" + KitCC.Linh2Tit + "|TIT3=" + KitCC.Linh3Tit + "|MOD=" + KitCC.ModGraf + "|CNPJ_INSTI=" + Funcao.FmtCNPJ_CPF(Empresa.Cnpj);
					if (KitCC.ModGraf.Equals("2"))
					{
						string tmpStrMsg;
						int tmpIntMsg, p;
						// Vertically centres the message in 11 lines. Lines are counted by
						// carriage returns, so a 3-line message gets (11-3)/2 = 4 leading
						// newlines. Eleven lines or more give no padding, because the loop does
						// not run for zero or a negative count.
						tmpStrMsg = utils.getCfgExtra("MSG_CTCHQ", -1, "").Trim();
						tmpIntMsg = 1;
						for (p = 0; p < tmpStrMsg.Length; p++)
							if (Convert.ToInt32(tmpStrMsg[p]) == 13)
								tmpIntMsg++;
						tmpIntMsg = (11 - tmpIntMsg) / 2;
						for (p = 0; p < tmpIntMsg; p++)
							tmpStrMsg = "\n" + tmpStrMsg;
						StrFModCH = StrFModCH + "|MSGCC=" + tmpStrMsg;
					}
					FolAuxDLL auxDLL = new FolAuxDLL();
					auxDLL.ImpCtChqGraf(StrFModCH);
					auxDLL = null;
				}
				else if (tpImpressao.Equals("3") || KitCC.ModGraf.Equals("1") || KitCC.ModGraf.Equals("3"))
				{
					// Export mode. With zipArqWEB, the files go under temp\yyyy//MM, using the
					// year and month taken from "01/" plus the competence. Otherwise they go
					// straight into the startup folder.
					if (tpImpressao.Equals("3"))
					{
				        string arqGeracao, StrCont;

						arqGeracao = Application.StartupPath;
						if (zipArqWEB)
						{
							arqGeracao = arqGeracao + "\\temp\\" + Funcoes.StrToDate("01/" + folOk).ToString("yyyy") + "//" + Funcoes.StrToDate("01/" + folOk).ToString("MM");
							if (!Directory.Exists(arqGeracao))
								Directory.CreateDirectory(arqGeracao);
						}

						StrCont = "";

						// Because UseBD is true, zip mode stores both tables in CTCHQ.mdb, and the
						// XML text is only built for the plain-file route.
						bool UseBD = true;
						if (!zipArqWEB || !UseBD)
							StrCont = Funcoes.getXMLTbl(KitCC.TblDados);

						if (zipArqWEB)
						{
							if (UseBD)
							{
								// If the empty Access file cannot be prepared, the method returns
								// without writing either table.
								if (!DadFixoCedC.getAccessVazio(arqGeracao + "\\CTCHQ.mdb", false))
									return;
								// Data rows are keyed by CODIG_FOLHA, and item rows by CODIG_FOLHA
								// plus CODEVENTO.
								utils.setTblAcess(arqGeracao + "\\CTCHQ.mdb", KitCC.TblDados, "DADOS_ENVIAR", null, new String[] { "CODIG_FOLHA" });
							}
							else
							    infoBD.salvStr_ByteZip(arqGeracao + "\\Dados_enviar.bkp2", StrCont, false);
						}
						else
						{
							// Overwrites any earlier file and strips accents from the XML before
							// writing it.
							ArqTmp1 = new StreamWriter(arqGeracao + "\\Dados_enviar.xml", false, System.Text.Encoding.Default);

							ArqTmp1.Write(Funcoes.RemoveAcento(StrCont, false));
							ArqTmp1.Close();
						}

						if (!zipArqWEB || !UseBD)
							StrCont = Funcoes.getXMLTbl(KitCC.TblItens);

						if (zipArqWEB)
						{
							if (UseBD)
								utils.setTblAcess(arqGeracao + "\\CTCHQ.mdb", KitCC.TblItens, "ITENS_ENVIAR", null, new String[] { "CODIG_FOLHA", "CODEVENTO" });
							else
				                infoBD.salvStr_ByteZip(arqGeracao + "\\Itens_enviar.bkp2", StrCont, false);
						}
						else
						{
							ArqTmp1 = new StreamWriter(arqGeracao + "\\Itens_enviar.xml", false, System.Text.Encoding.Default);

							ArqTmp1.Write(Funcoes.RemoveAcento(StrCont, false));
							ArqTmp1.Close();
						}

						// Disposes the last writer used by the export, if any.
						if (ArqTmp1 != null)
						{
							ArqTmp1.Dispose();
							ArqTmp1 = null;
						}
						KitCC.TblDados.Dispose();
						KitCC.TblItens.Dispose();
					}
					else if (KitCC.ModGraf.Equals("3"))
					{
						// Lists only merge models of TIPO_MODEL '4'. Closing the list without a
						// choice skips generation, but the tables are still disposed.
						forms.frmListModelPers frmLM = new forms.frmListModelPers("", "TIPO_MODEL = '4'", "");
						frmLM.ShowDialog();

						if (frmLM.FModelPers != null)
						{
							if (lblAguardeWord != null)
								lblAguardeWord.Visible = true;

							frmLM.FModelPers.gerMalCtChq(KitCC.TblDados, KitCC.TblItens);
						}
						frmLM.FModelPers = null;
						frmLM.Dispose();

						KitCC.TblDados.Dispose();
						KitCC.TblItens.Dispose();
					}
					else
					{
						// The PDF is saved as CtChq.pdf in the startup folder, overwriting any
						// earlier one, and then opened for viewing. For model 1 the user is also
						// asked whether to print two copies.
						comum.CtChqPDF objCtChP = new comum.CtChqPDF(KitCC.TblDados, KitCC.TblItens, Empresa.NatJurid, Empresa.Cnpj);
						KitCC.TblDados.Dispose();
						KitCC.TblItens.Dispose();
						if (iTmp == 2)
						{
							objCtChP.LogoEsq = forms.frmEnvCtChqEmail.getImagLogo("LG_CTCHQ_ESQUE");
							objCtChP.LogoDir = forms.frmEnvCtChqEmail.getImagLogo("LG_CTCHQ_DIREI");
							objCtChP.LogoMarcDag = forms.frmEnvCtChqEmail.getImagLogo("LG_CTCHQ_MARCA");
						}
						else if (iTmp == 1)
						{
							objCtChP.LogoEsq = forms.frmEnvCtChqEmail.getImagLogo("LG_CTCHQ_ESQUE");
							objCtChP.LogoMarcDag = forms.frmEnvCtChqEmail.getImagLogo("LG_CTCHQ_MARCA");
							objCtChP.DuasVias = MessageBox.Show("Deseja imprimir em duas vias?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes);
						}
						Root.Reports.Report arqPdf = objCtChP.getCtChqPDF(iTmp);
						string arq = Application.StartupPath + "\\CtChq.pdf";
						arqPdf.Save(arq);
						report.visualiza(arq);
						if (objCtChP.LogoEsq != null)
							objCtChP.LogoEsq.Dispose();
						if (objCtChP.LogoDir != null)
							objCtChP.LogoDir.Dispose();
						objCtChP = null;
					}
				}
				else if (tpImpressao.Equals("1"))
				{
					// Shows the text lines that the loop accumulated in the report.
					report.Nome = "ctCheq";
			        report.visualiza();
				}
			}

			// These datasets exist only when acumJaGerad reloaded the XML files.
			if (tumDS != null)
			{
				tumDS.Dispose();
				tumDS = null;
			}

			if (ds3 != null)
			{
				ds3.Dispose();
				ds3 = null;
			}

			KitCC = null;
		}

		/// <summary>
		/// Runs the given SQL and passes its result to auxImpCtChq. If a selection is saved in
		/// memory under the checked-matricula title, the user can choose to keep only those
		/// employees, which ajustTblTempor applies to the first table.
		/// </summary>
		public void impCtChDir(string sql, string tpImpressao, bool EhFolOld, bool zipArqWEB, bool acumJaGerad, string cpoMatric)
		{
			DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

			int iTmp = 0;
			string titMatrChec = infoBD.frmPrin.getXMLMemor(forms.frmFolha.getTitMatrChec(), ref iTmp);
			if (!titMatrChec.Equals(""))
				if (MessageBox.Show("Exibir apenas os servidores salvos em memória?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
				    DataSet dsTemp = null;
				    if (!titMatrChec.Equals(""))
				    {
				    	dsTemp = Funcoes.getDsXML(titMatrChec);
				    	forms.frmExibFuncFil.ajustTblTempor(ds.Tables[0], dsTemp);
				    	if (dsTemp != null)
				    	{
				    		dsTemp.Dispose();
				    		dsTemp = null;
				    	}
				    }
				}

			auxImpCtChq(ds, tpImpressao, EhFolOld, zipArqWEB, acumJaGerad, cpoMatric);
		}

		/// <summary>
		/// Prints a blank pay slip for one matricula. It builds a single row of employee data plus
		/// one placeholder VENCIMENTO event with zero value and quantity, then sends it through the
		/// normal flow grouped by CODIG_VINCU. Nothing happens if the folha key is not found. If
		/// the matricula has no row, reading Rows[0] throws.
		/// </summary>
		public void impCtChVazio(string matricula, int chavFol, string tpImpressao)
		{
		    Folha objFol = new Folha();
		    objFol.Chave.Value = chavFol.ToString();
		    if (objFol.setVlrObjChave())
		    {
				string tmpStr = "select SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, S.PASEP_SERVI, S.IDENT_SERVI, SEC.DESCR_SECRE, SC.DESCR_SECAO, C.DESCR_CARGO, SV.DTADM_SERVI, SV.HORIS_SERVI, ST.DESCR_SETOR, S.CODIG_SERVI, SV.CODIG_SETOR as SETOR_SERVI from SERVI_VINCU SV" +
							      " join CARGO C on SV.FUNCA_SERVI = C.CODIG_CARGO join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC" +
								  " on SV.CODIG_EMPRE = SEC.CODIG_SECRE join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR where SV.CODIG_VINCU = '" + (matricula ?? "").Replace("'", "''") + "'";
				DataSet ds = infoBD.ObjConexao.getDataSet(tmpStr, ref infoBD.Conn);
				ds.Tables[0].Columns.Add("CODIG_FOLHA");
				ds.Tables[0].Columns.Add("MES_FOLHA");
				ds.Tables[0].Columns.Add("DATA_FOLHA");
				ds.Tables[0].Columns.Add("CODIG_EVENT");
				ds.Tables[0].Columns.Add("EVVIN_TIPEV");
				ds.Tables[0].Columns.Add("VALOR_EVENT");
				ds.Tables[0].Columns.Add("TIPO_EVENT");
				ds.Tables[0].Columns.Add("QUANT_EVENT");
				ds.Tables[0].Columns.Add("DESCR_TIPEV");

				DataRow DR = ds.Tables[0].Rows[0];
				DR["CODIG_FOLHA"] = objFol.Chave.Value.ToString();
				DR["MES_FOLHA"] = objFol.Compet.Value.ToString();
				DR["DATA_FOLHA"] = objFol.Data.Value.ToString();
				DR["CODIG_EVENT"] = "1";
				DR["EVVIN_TIPEV"] = "1";
				DR["VALOR_EVENT"] = "0";
				DR["TIPO_EVENT"] = "V";
				DR["QUANT_EVENT"] = "0";
				DR["DESCR_TIPEV"] = "VENCIMENTO";

				auxImpCtChq(ds, tpImpressao, false, false, false, "CODIG_VINCU");
			}
			objFol = null;
		}

		/// <summary>
		/// Prints a signature list with matricula, name and a blank signature/date field. It is
		/// grouped by budget unit, or by department when OrdConfer is "3", in which case the group
		/// columns are pointed at the section fields.
		/// </summary>
		public void impRelCh(string sql)
		{
			DataSet ds1;
			ColReport[] cab;
			Grupo grp1;

			ds1 = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
			ds1.Tables[0].Columns.Add("ASSINAT");
			foreach (DataRow dr in ds1.Tables[0].Rows)
				dr["ASSINAT"] = "__________________________ ___/___/____";

			cab = new ColReport[5];
			cab[0] = new ColReport();
			cab[0].FieldName = "CODIG_VINCU";
			cab[0].Display = "MATRICULA";
			cab[0].Tamanho = 10;
			cab[0].AlinAbrev = 'L';

			cab[1] = new ColReport();
			cab[1].FieldName = "NOMES_SERVI";
			cab[1].Display = "FUNCIONARIO";
			cab[1].Tamanho = 30;
			cab[1].AlinAbrev = 'L';

			cab[2] = new ColReport();
			cab[2].FieldName = "ASSINAT";
			cab[2].Display = "ASSINATURA/DATA";
			cab[2].Tamanho = 39;
			cab[2].AlinAbrev = 'L';

			cab[3] = new ColReport();
			cab[3].FieldName = "CODIG_SECRE";
			cab[3].Display = "U.ORC.";
			cab[3].Tamanho = 3;
			cab[3].AlinAbrev = 'R';

			cab[4] = new ColReport();
			cab[4].FieldName = "DESCR_SECRE";
			cab[4].Display = "U.ORC.";
			cab[4].Tamanho = 30;
			cab[4].AlinAbrev = 'L';

			grp1 = new Grupo();
			grp1.CpoCodig = cab[3];
			grp1.CpoDescr = cab[4];

			if (report.OrdConfer.Equals("3"))
			{
				grp1.SubTitDesc = "DEPARTAMENTO: ";
				cab[3].FieldName = "CODIG_SECAO";
				cab[4].FieldName = "DESCR_SECAO";
			}
			else
				grp1.SubTitDesc = "UN.ORCAMENTARIA: ";

			report.ContReg = false;

			report.Nome = "relCtChq";
			report.relBasico(ds1.Tables[0], cab, grp1, null, "");

			grp1 = null;
			cab = null;
		}

		/// <summary>
		/// Prints the GFIP summary for the competence. Employer INSS is the payroll bases times
		/// PercPatrFol percent, plus 0.2 times BasRecibo. For example, bases of 10000 and 2000 at
		/// 20 give 2400, and a BasRecibo of 1000 adds 200, for 2600. The amount due is employer
		/// INSS plus the withheld amounts, minus the maternity and family allowances.
		/// </summary>
		public void impResGFIP(ResGFIP objResGFIP, string wherComp)
		{
			double vlrInssRetiSemGFIP;
			string rotCompet;

			vlrInssRetiSemGFIP = objResGFIP.InssConsig + objResGFIP.InssConsigPS;

			rotCompet = compet;
			if (rotCompet.Substring(0, 2).Equals("13"))
				rotCompet = "12" + rotCompet.Substring(2);

			double vlrTotInssPatr = (objResGFIP.BasCalSemDec + objResGFIP.BasCalDec) * (objResGFIP.PercPatrFol / 100d);
			if (objResGFIP.BasRecibo > 0)
				vlrTotInssPatr += (objResGFIP.BasRecibo * 0.2);

			report.titulo();

			report.linhNormal(Empresa.Nome, "");
			report.linhNormal("RESUMO DA GFIP DA COMPETENCIA: " + compet, "");
			for (int i = 0; i < report.LinTitulo.Length; i++)
				report.linhNormal(report.LinTitulo[i], "");

			report.tracos();
			report.linhNormal("INFORMACOES DA INCIDENCIA:", "");
			report.linhNormal("FUNCIONARIOS..............: " + objResGFIP.QtdeFunc.ToString("").PadLeft(15, ' '), "");
			report.linhNormal("CONTRIBUINTES INDIVIDUAIS.: " + objResGFIP.QtdeRecib.ToString("").PadLeft(15, ' '), "");
			report.linhNormal("QUANTIDADE INFORMADA......: " + (objResGFIP.QtdeFunc+objResGFIP.QtdeRecib).ToString("").PadLeft(15, ' '), "");
			report.linhNormal("13 PAGO NA COMPETENCIA....: " + objResGFIP.VlrDecim.ToString("n").PadLeft(15, ' '), "");
			report.linhNormal("BASE DE CALCULO DO 13.....: " + objResGFIP.BasCalDec.ToString("n").PadLeft(15, ' '), "");
			report.linhNormal("BASE DE CALCULO SEM O 13..: " + objResGFIP.BasCalSemDec.ToString("n").PadLeft(15, ' '), "");
			report.linhNormal("TOTAL DOS CONT.INDIVIDUAIS: " + objResGFIP.BasRecibo.ToString("n").PadLeft(15, ' '), "");
			report.linhNormal("TOTAL DA INCIDENCIA.......: " + (objResGFIP.BasRecibo + objResGFIP.BasCalSemDec + objResGFIP.BasCalDec).ToString("n").PadLeft(15, ' '), "");
			report.tracos();

			report.linhNormal("VALORES DO INSS:", "");
			report.linhNormal("INSS PATRONAL ............: " + vlrTotInssPatr.ToString("n").PadLeft(15, ' '), "");
			report.linhNormal("SEGURADOS(FOLHA E C.IND.).: " + vlrInssRetiSemGFIP.ToString("n").PadLeft(15, ' '), "");
			report.linhNormal("TOTAL.....................: " + (vlrTotInssPatr + vlrInssRetiSemGFIP).ToString("n").PadLeft(15, ' '), "");
			report.tracos();

			report.linhNormal("DEDUCOES:", "");
			report.linhNormal("SALARIO MATERNIDADE.......: " + (objResGFIP.TotSalMat + objResGFIP.TotAfastMat13).ToString("n").PadLeft(15, ' '), "");
			report.linhNormal("SALARIO FAMILIA...........: " + objResGFIP.TotSalFam.ToString("n").PadLeft(15, ' '), "");
			report.linhNormal("TOTAL.....................: " + (objResGFIP.TotSalMat + objResGFIP.TotAfastMat13 + objResGFIP.TotSalFam).ToString("n").PadLeft(15, ' '), "");
			report.tracos();

			report.linhNormal("VALOR DEVIDO AO INSS......: " + (vlrTotInssPatr + vlrInssRetiSemGFIP - (objResGFIP.TotSalMat + objResGFIP.TotAfastMat13 + objResGFIP.TotSalFam)).ToString("n").PadLeft(15, ' '), "");
			report.tracos();
			report.finalPag();

			report.Nome = "resGFIP";
			report.visualiza();
		}

		/// <summary>
		/// Returns one row per matricula for the month, in name order. VENCIMENTO sums "V" events
		/// whose EVVIN_TIPEV is 1 or 2, GRATIFICACAO the remaining "V" events, DESCONTO all other
		/// events, and LIQUIDO all "V" events minus DESCONTO. All values are stored as
		/// "n"-formatted strings. Cancelling returns the rows built so far.
		/// </summary>
		public static DataTable getTblTransp(String mes, bool ehFolOld)
		{
			utils.inicParada("AGUARDE, preparando a Visualização...");

			DataTable tbl1 = new DataTable();
			String strMatric = "";
			double vltFuncao, vlrDecFuncao, vlrDescFuncao, vlrTotDecFun, vlrTotVltFun, vlrTotDescFun;
			String strNomeFuncio, strFuncao;

			vltFuncao = 0;
			vlrDescFuncao = 0;
			vlrDecFuncao = 0;

			vlrTotDecFun = 0;
			vlrTotVltFun = 0;
			vlrTotDescFun = 0;

			string tmpStr = "select RF.CODIG_VINCU, S.NOMES_SERVI, TP.EVVIN_TIPEV, IT.TIPO_EVENT, IT.VALOR_EVENT, FC.DESCR_CARGO from ITENS_RESUMO IT" +
							" join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM" +
				            " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
					        " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where F.MES_FOLHA = '" + Funcao.soNumero(mes) + "' order by S.NOMES_SERVI, RF.CODIG_VINCU";
			// The old-payroll query reads ITENS_FOLHA and uses the servidor's matricula and cargo,
			// aliasing the columns so the loop below reads the same names.
			if (ehFolOld)
				tmpStr = "select S.MATRI_SERVI as CODIG_VINCU, S.NOMES_SERVI, TP.EVVIN_TIPEV, IFOL.TIPO_EVENTO as TIPO_EVENT, IFOL.VALOR_EVENTO as VALOR_EVENT, FC.DESCR_CARGO from ITENS_FOLHA IFOL" +
				        " join TIPO_EVENTO TP on IFOL.CODIG_EVENTO = TP.CODIG_TIPEV join SERVIDOR S on IFOL.CODIG_SERVI = S.CODIG_SERVI" +
				        " join FOLHA F on IFOL.CODIG_FOLHA = F.CODIG_FOLHA join CARGO FC on S.FUNCAO_SERVI = FC.CODIG_CARGO where F.MES_FOLHA = '" + Funcao.soNumero(mes) + "' order by S.NOMES_SERVI, S.MATRI_SERVI";
			DataSet tblGera = infoBD.ObjConexao.getDataSet(tmpStr, ref infoBD.Conn);
			tbl1.Columns.Add("MATRICULA");
			tbl1.Columns.Add("NOME");
			tbl1.Columns.Add("FUNCAO");
			tbl1.Columns.Add("VENCIMENTO");
			tbl1.Columns.Add("GRATIFICACAO");
			tbl1.Columns.Add("DESCONTO");
			tbl1.Columns.Add("LIQUIDO");
			strNomeFuncio = "";
			strFuncao = "";

			foreach (DataRow dr in tblGera.Tables[0].Rows)
			{
				if (utils.cancParada(tblGera.Tables[0].Rows.Count, true))
					break;

				// A change of matricula first saves the previous employee's totals. For example, V
				// events of 1000 (EVVIN 1) and 300 (EVVIN 5) with a 200 discount give 1000, 300,
				// 200 and 1100.
				if (strMatric.Equals("") || !strMatric.Equals(dr["CODIG_VINCU"].ToString()))
				{
					if (!strMatric.Equals(""))
					{
						vlrTotDecFun = vlrTotDecFun + vltFuncao;
						vlrTotVltFun = vlrTotVltFun + vlrDecFuncao;
						vlrTotDescFun = vlrTotDescFun + vlrDescFuncao;
						DataRow DR = tbl1.NewRow();
						DR["MATRICULA"] = strMatric;
						DR["NOME"] = strNomeFuncio;
						DR["FUNCAO"] = strFuncao;
						DR["VENCIMENTO"] = vlrDecFuncao.ToString("n");
						DR["GRATIFICACAO"] = (vltFuncao - vlrDecFuncao).ToString("n");
						DR["DESCONTO"] = vlrDescFuncao.ToString("n");
						DR["LIQUIDO"] = (vltFuncao - vlrDescFuncao).ToString("n");
						vltFuncao = 0;
						vlrDescFuncao = 0;
						vlrDecFuncao = 0;

						tbl1.Rows.Add(DR);
					}
				}

				double vlrEvtFun;
				vlrEvtFun = Funcoes.StrToCurrDef(dr["VALOR_EVENT"].ToString(), 0);
				if (dr["TIPO_EVENT"].ToString().Equals("V"))
				{
					vltFuncao = vltFuncao + vlrEvtFun;
					if (dr["EVVIN_TIPEV"].ToString().Equals("1") || dr["EVVIN_TIPEV"].ToString().Equals("2"))
						vlrDecFuncao = vlrDecFuncao + vlrEvtFun;
				}
				else
					vlrDescFuncao = vlrDescFuncao + vlrEvtFun;
				strMatric = dr["CODIG_VINCU"].ToString();
				strNomeFuncio = dr["NOMES_SERVI"].ToString();
				strFuncao = dr["DESCR_CARGO"].ToString();
			}
			// The loop only saves an employee when the next one starts, so the last employee is
			// saved here. Without any rows the table stays empty.
			vlrTotDecFun = vlrTotDecFun + vltFuncao;
			vlrTotDescFun = vlrTotDescFun + vlrDescFuncao;
			if (!strMatric.Equals(""))
			{
				DataRow DR = tbl1.NewRow();
				DR["MATRICULA"] = strMatric;
				DR["NOME"] = strNomeFuncio;
				DR["FUNCAO"] = strFuncao;
				DR["VENCIMENTO"] = vlrDecFuncao.ToString("n");
				DR["GRATIFICACAO"] = (vltFuncao - vlrDecFuncao).ToString("n");
				DR["DESCONTO"] = vlrDescFuncao.ToString("n");
				DR["LIQUIDO"] = (vltFuncao - vlrDescFuncao).ToString("n");
				vltFuncao = 0;
				vlrDescFuncao = 0;
				vlrDecFuncao = 0;

				tbl1.Rows.Add(DR);
			}
			tblGera.Dispose();
			tblGera = null;

			utils.finalParada();

			return tbl1;
		}
	}
}
