/*
 * Event handlers of the accounting-integration dialog that edit its configuration records and
 * export payroll reports. Configuration handlers get a record object from FIntResum, fill its key
 * fields, call setVlrObjChave, then inserir, alterar or excluir, and finally reload the grid and
 * reposition it on the edited row. Report handlers ask for an option and a save path and refuse a
 * file that is already open. They then build DataTables from grids or queries and pass them to
 * ModelPers or fichasEmpPDF before opening the result. Data comes from the current rows of
 * listUOConf, listFol and listCtaConfig and from the payroll code held in FIntResum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using comum;
using Componentes.SYRELIN.Bases;
using Root.Reports;
using Folha.classes;

namespace Folha.forms
{
	public partial class frmIntegContab : frmDialogo
	{
		/// <summary>
		/// Links a Project/Activity to the selected unit. radAcao holds "1" to alter, "2" to insert
		/// and "3" to delete. sPrinc ("1" or "2") is written to PRINC_PJATV on insert. When the row
		/// has no project yet, no menu is shown and an insert with sPrinc "1" follows. When it has
		/// one, option 2 inserts with sPrinc "2".
		/// </summary>
		private void btnProjAtiv_Click(object sender, EventArgs e)
		{
			string sDest = listUOConf.CurrentRow.Cells["CODIG_PJATV"].Value.ToString();
			string radAcao = "2";
			string sPrinc = "1";
			string sCodiProj;
			
			#region Escolha ação (Projeto/Atividade)
			if (!sDest.Equals(""))
			{
				frmOpcoes3 frmOp3 = new frmOpcoes3();
				frmOp3.rbOpcao_1.Text = "Alterar o Projeto/Atividade atual da Unidade";
				frmOp3.rbOpcao_2.Text = "Incluir um novo Projeto/Atividade para a UO";
				frmOp3.rbOpcao_3.Text = "Excluir o Projeto/Atividade para essa UO";
				if (frmOp3.ShowDialog() == DialogResult.OK)
				{
					if (frmOp3.rbOpcao_1.Checked) radAcao = "1";
					else if (frmOp3.rbOpcao_2.Checked) sPrinc = "2";
					else radAcao = "3";
				}
				else radAcao = "";
				frmOp3.Dispose();
			}
			// Cancelling the menu leaves radAcao empty, which ends the handler here.
			if (radAcao.Equals("")) return;
			#endregion
			#region Excluir Projeto/Atividade
			if (radAcao.Equals("3"))
			{
				DialogResult dResult = MessageBox.Show("Deseja mesmo excluir o Projeto/Atividade da Conta selecionada?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				// Only a Yes answer deletes, reloads the grid and returns.
				if (dResult == DialogResult.Yes)
				{
					SYRELINClassBD cPRef = FIntResum.getClassPjAtvUO(false);
					cPRef.fieldByName("CODIG_SECRE").Value = listUOConf.CurrentRow.Cells["CODIG_SECRE"].Value.ToString();
					cPRef.fieldByName("CODIG_PJATV").Value = listUOConf.CurrentRow.Cells["CODIG_PJATV"].Value.ToString();
					cPRef.setVlrObjChave();
					cPRef.excluir();
					cPRef = null;
					listagUOConf();
					return;
				}
			}
			#endregion
			
			// The suggested code is "2000". StrToIntDef yields 0 for a non-numeric answer, so an
			// empty or invalid entry changes nothing.
			sCodiProj = utils.inputQuery("Informe o Código do Projeto/Atividade para inclusão/alteração", "2000", false);
			if (Funcoes.StrToIntDef(sCodiProj, 0) > 0)
			{
				string sCodigo = listUOConf.CurrentRow.Cells["CODIG_SECRE"].Value.ToString();
				SYRELINClassBD cPRef = FIntResum.getClassPjAtvUO(false);
				
				cPRef.fieldByName("CODIG_SECRE").Value = sCodigo;
				if (radAcao.Equals("2"))
				{
					cPRef.fieldByName("CODIG_PJATV").Value = Funcao.soNumero(sCodiProj);
					cPRef.fieldByName("PRINC_PJATV").Value = sPrinc;
					cPRef.inserir();
				}
				else
				{
					// Order matters: the key is captured from the current code by setVlrObjChave
					// before the field receives the new code, and only then is alterar called.
					cPRef.fieldByName("CODIG_PJATV").Value = listUOConf.CurrentRow.Cells["CODIG_PJATV"].Value.ToString();
					cPRef.setVlrObjChave();
					cPRef.fieldByName("CODIG_PJATV").Value = Funcao.soNumero(sCodiProj);
					cPRef.alterar();
				}
				cPRef = null;
				
				listagUOConf();
				// The grid is reloaded, so the cursor is moved back to the edited unit by its code
				// before limpConsultas runs.
				utils.posDGV(listUOConf, "CODIG_SECRE", sCodigo);
                
				limpConsultas();
			}
		}
		
		/// <summary>
		/// Picks a control unit through getConsUC and, after confirmation, writes its CODIG_UNCON
		/// into UNCON_SECRE of the selected unit. The braced block belongs to the inner
		/// confirmation test, so it runs only when a unit was picked and the user answered Yes.
		/// </summary>
		private void btnUC_UO_Click(object sender, EventArgs e)
		{
			SYRELINClassBD cURef = FIntResum.getConsUC("");
			if (!Funcao.chavNula(cURef))
				if (MessageBox.Show("Deseja mesmo alterar a Unidade de Controle da UO Selecionada?", "SYRELIN Soluçoes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				string sCodigo = listUOConf.CurrentRow.Cells["CODIG_SECRE"].Value.ToString();
				SYRELINClassBD cS = FIntResum.getClassUO(false);
				cS.fieldByName("CODIG_SECRE").Value = sCodigo;
				cS.setVlrObjChave();
				cS.fieldByName("UNCON_SECRE").Value = cURef.fieldByName("CODIG_UNCON").Value;
				cS.alterar();
				cS = null;
				
				listagUOConf();
				utils.posDGV(listUOConf, "CODIG_SECRE", sCodigo);
				limpConsultas();
			}
			cURef = null;
		}
		
		#region Planilha - Relação de Empenhos
		private void btnRelEmpen_Click(object sender, EventArgs e)
		{
			// sOrdena is passed to getTblEmpenh and selects the layout of the tables it returns.
			string sOrdena = "2";  //2 = Relatório para Empenhos   3 = Por coluna com conferência
			frmOpcoes frmOp2 = new frmOpcoes();
			frmOp2.rbOpcao_1.Text = "Planilha com Proj/Atividade e elementos para Empenho";
			frmOp2.rbOpcao_2.Text = "Planilha com lançamentos em colunas para conferência";
			if (frmOp2.ShowDialog() == DialogResult.OK)
			{
				SaveFileDialog optFile = new SaveFileDialog();
				optFile.FileName = "RelEmpenho.xls";
				// The second option changes both the suggested file name and the layout code.
				if (frmOp2.rbOpcao_2.Checked)
				{
					optFile.FileName = "LctosConferencia.xls";
					sOrdena = "3";
				}
				
				if (optFile.ShowDialog() == DialogResult.OK)
				{
					if (utils.arquivTaAbert(optFile.FileName))
						Funcao.msgErroSimpl("Esse arquivo já está aberto! Tente com outro nome ou feche-o.");
					else
					{
						// In the "2" layout only the first table is exported, with VALOR as the
						// listed column.
						DataTable[] tEmp = getTblEmpenh(sOrdena);
						string anTot = "|VALOR|";
						if (sOrdena.Equals("3")) //para conferência
						{
							// The column list is built from every column after the first two of
							// both tables, pipe-delimited. Example: columns CODIGO, DESCR, A, B
							// give "|A|B|".
							anTot = "|";
							for (int i = 2; i < tEmp[0].Columns.Count; i++)
								anTot += tEmp[0].Columns[i].ColumnName + "|";
							for (int i = 2; i < tEmp[1].Columns.Count; i++)
								anTot += tEmp[1].Columns[i].ColumnName + "|";
							
							// The two tables go into one workbook under the sheet titles
							// "Vantagens" and "Descontos".
							ModelPers.getExcelTbl(tEmp, new string[] { "Vantagens", "Descontos" }, optFile.FileName, true, anTot, true, new string[] { listFol.CurrentRow.Cells["TITUL_FOLHA"].Value.ToString(), "Relação de lançamentos para Empenho" }, true);
						}
						else
							ModelPers.getExcelTbl(tEmp[0], optFile.FileName, true, anTot, true, new string[] { listFol.CurrentRow.Cells["TITUL_FOLHA"].Value.ToString(), "Relação de lançamentos para Empenho" });
						
						utils.abreArquiv(optFile.FileName);
						// Each returned table is disposed only after the file has been written and
						// opened.
						for (int i = 0; i < tEmp.Length; i++) tEmp[i].Dispose();
					}
				}
				optFile.Dispose();
			}
		}
		#endregion
		
		#region Planilha - Unidades para Transferência Bancária
		/// <summary>
		/// Exports the unit payment grid, then a separator row, then the rows of the control-unit
		/// summary grid, all as a single sheet.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			SaveFileDialog optFile = new SaveFileDialog();
			optFile.FileName = "RelEmpenho.xls";
			if (optFile.ShowDialog() == DialogResult.OK)
			{
				if (utils.arquivTaAbert(optFile.FileName))
					Funcao.msgErroSimpl("Esse arquivo já está aberto! Tente com outro nome ou feche-o.");
				else
				{
					DataTable pREF = utils.getTblDGV(listUnPgto, true);
					DataTable pREmp = utils.getTblDGV(listResPgtoUC, true);
					// The separator row sets only the first column, which reads "TOTALIZAÇÃO
					// RESUMIDA". ImportRow then appends the summary rows below it into the first
					// table's schema.
					pREF.Rows.Add(new object[] { "TOTALIZAÇÃO RESUMIDA" });
					foreach (DataRow r in pREmp.Rows) pREF.ImportRow(r);
					ModelPers.getExcelTbl(pREF, optFile.FileName, true, "|LIQUIDO|", true, new string[] { listFol.CurrentRow.Cells["TITUL_FOLHA"].Value.ToString(), "Relação para Transferências Bancárias" });
					utils.abreArquiv(optFile.FileName);
					pREF.Dispose();
					pREmp.Dispose();
				}
			}
			optFile.Dispose();
		}
		#endregion
		
		/// <summary>
		/// Sums TOTAL_EVENT per account and event type for the payroll code held in FIntResum.
		/// Single quotes in the code are doubled before it is placed in the SQL text.
		/// </summary>
		private DataTable getTblResGeral()
		{
			DataSet rDets = FIntResum.getDataSet("select TP.CONTA_EVENT, RF.TIPO_EVENT, sum(RF.TOTAL_EVENT) as TOTAL from INTEG_RESUMO RF join INTEG_EVENTO TP on RF.CODIG_EVENT = TP.CODIG_TIPEV where RF.CODIG_FOLHA = '" + FIntResum.fieldByName("CODIG_FOLHA").Value.ToString().Replace("'", "''") + "' group by TP.CONTA_EVENT, RF.TIPO_EVENT");
			return rDets.Tables[0];
		}
		
		/// <summary>
		/// Adds, renames or removes a debit account. Rename and remove are disabled when the grid
		/// is empty. Remove is also disabled when the current account code is below 100.
		/// </summary>
		private void btnAddCta_Click(object sender, EventArgs e)
		{
			frmOpcoes3 frmOp3 = new frmOpcoes3();
			frmOp3.rbOpcao_1.Text = "Incluir uma nova Conta de Débito";
			frmOp3.rbOpcao_2.Text = "Alterar a descrição da Conta Selecionada";
			frmOp3.rbOpcao_3.Text = "Remover definitivamente a Conta Selecionada";
			if (listCtaConfig.Rows.Count == 0)
			{
				frmOp3.rbOpcao_2.Enabled = false;
				frmOp3.rbOpcao_3.Enabled = false;
			}
			else listCtaConfig.Focus();
			// The CurrentRow null check avoids reading a cell when no row is selected.
			if (listCtaConfig.CurrentRow != null && (Funcoes.StrToInt(listCtaConfig.CurrentRow.Cells["CODIG_CONTA"].Value.ToString())) < 100) frmOp3.rbOpcao_3.Enabled = false;
			if (frmOp3.ShowDialog() == DialogResult.OK)
			{
				if (frmOp3.rbOpcao_1.Checked)
				{
					string sDescri = utils.inputQuery("Informe a Descrição da nova conta de débito", "", false);
					if (!sDescri.Equals(""))
					{
						string sTipo = "D";
						// New codes are max(CODIG_CONTA)+1 with a floor of 99, so user accounts
						// start at 100. Example: a maximum of 57 becomes 99, giving code 100; a
						// maximum of 104 gives 105. Because codes under 100 cannot be removed,
						// this keeps the two ranges apart.
						DataSet rDets = FIntResum.getDataSet("select max(CODIG_CONTA) as CODIGO from INTEG_CTA");
						int iUltCod = 0;
						if (rDets.Tables[0].Rows.Count > 0) iUltCod = Funcoes.StrToInt(rDets.Tables[0].Rows[0][0].ToString());
						if (iUltCod < 99) iUltCod = 99;
						rDets.Dispose();
						
						SYRELINClassBD cAd = FIntResum.getClassCta(false);
						cAd.fieldByName("CODIG_CONTA").Value = (iUltCod + 1).ToString();
						cAd.fieldByName("DESCR_CONTA").Value = sDescri.Trim();
						cAd.fieldByName("TIPO_CONTA").Value = sTipo;
						cAd.inserir();
						cAd = null;

						listCtasConfig();
					}
				}
				else if (frmOp3.rbOpcao_2.Checked)
				{
					// The current description is offered as the default. An empty answer cancels
					// the rename.
					string sDescri = utils.inputQuery("Informe a nova Descrição da conta de débito", listCtaConfig.CurrentRow.Cells["DESCR_CONTA"].Value.ToString());
					if (!sDescri.Equals(""))
					{
						SYRELINClassBD cAd = FIntResum.getClassCta(false);
						cAd.fieldByName("CODIG_CONTA").Value = listCtaConfig.CurrentRow.Cells["CODIG_CONTA"].Value.ToString();
						cAd.setVlrObjChave();
						cAd.fieldByName("DESCR_CONTA").Value = sDescri.Trim();
						cAd.alterar();
						listCtasConfig();
						
						// The grid was reloaded, so it is repositioned using the code still held
						// in cAd.
						utils.posDGV(listCtaConfig, "CODIG_CONTA", cAd.fieldByName("CODIG_CONTA").Value.ToString());
						cAd = null;
					}
				}
				else
				{
					// Removal is refused while any INTEG_EVENTO row still points to this account
					// through CONTA_EVENT.
					DataSet rDets = FIntResum.getDataSet("select count(CODIG_TIPEV) as QTDE from INTEG_EVENTO where CONTA_EVENT = '" + listCtaConfig.CurrentRow.Cells["CODIG_CONTA"].Value.ToString().Replace("'", "''") + "'");
					int iTem = 0;
					if (rDets.Tables[0].Rows.Count > 0) iTem = Funcoes.StrToInt(rDets.Tables[0].Rows[0][0].ToString());
					rDets.Dispose();
					if (iTem > 0)
					{
						Funcao.msgErroSimpl("Antes de excluir uma Conta, os Eventos deverão ser desvinculadas da mesma!");
						return;
					}
					
					DialogResult dResult = MessageBox.Show("Deseja mesmo remover definitivamente a Conta selecionada?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
					if (dResult == DialogResult.Yes)
					{
						SYRELINClassBD cAd = FIntResum.getClassCta(false);
						cAd.fieldByName("CODIG_CONTA").Value = listCtaConfig.CurrentRow.Cells["CODIG_CONTA"].Value.ToString();
						cAd.setVlrObjChave();
						cAd.excluir();
						cAd = null;

						listCtasConfig();
					}
				}
			}
			frmOp3.Dispose();
		}
		
		/// <summary>
		/// Builds the mail-merge data layout. Other code adds rows by position, so the column order
		/// must match those object arrays.
		/// </summary>
		private DataTable criaTblMalaDirCons()
		{
			DataTable rMala = new DataTable();
			rMala.Columns.Add("UNIDADE");
			rMala.Columns.Add("CREDOR");
			rMala.Columns.Add("VALOR_BRUTO");
			rMala.Columns.Add("VALOR_TXADM");
			rMala.Columns.Add("VALOR_LIQUIDO");
			rMala.Columns.Add("COMPETENCIA");
			rMala.Columns.Add("COMPET_EXTENSO");
			return rMala;
		}
		
		/// <summary>
		/// Builds discount totals per control unit and account, then exports them in the chosen
		/// format. The first phase fills rResumo from the second table that getTblsLctoPgtEmpen
		/// returns for each row of listUnEmpen. Options 1, 3 and 4 produce Excel, option 2 a
		/// creditor PDF and option 5 a pension PDF. When neither 2 nor 5 is checked outside the
		/// Excel options, the mail-merge export runs instead.
		/// </summary>
		private void btnExpDescont_Click(object sender, EventArgs e)
		{
			frmOpcoes5 frmOp3 = new frmOpcoes5();
			frmOp3.rbOpcao_1.Text = "Gerar planilha Excel com as contas de descontos";
			frmOp3.rbOpcao_2.Text = "Formato padrão em PDF com 1 credor por página";
			frmOp3.rbOpcao_3.Text = "Planilha Excel detalhada por Subdivisão p/ conferência";
			frmOp3.rbOpcao_4.Text = "Planilha detalhada por Unidade de Controle em Colunas";
			frmOp3.rbOpcao_5.Text = "Formato padrão em PDF das Pensões Alimentícias";
			if (frmOp3.ShowDialog() == DialogResult.OK)
			{
				utils.inicParada("Aguarde, montando os descontos...");
				// bSinteti stays true, so the account-splitting test below depends only on the
				// code being 8 or 9 or on option 3 being checked.
				bool bSinteti = true;
				bool bSubdiv = frmOp3.rbOpcao_3.Checked;
				DataTable rResumo = new DataTable();
				rResumo.Columns.Add("UNIDADE");
				rResumo.Columns.Add("DESCRICAO");
				rResumo.Columns.Add("CONTA");
				// CODIG_EVENT and SETOR_SERVI are typed int so the later sort on them is numeric,
				// not textual.
				rResumo.Columns.Add("CODIG_EVENT", typeof(int));
				rResumo.Columns.Add("SETOR_SERVI", typeof(int));
				rResumo.Columns.Add("DESCR_CONTA");
				rResumo.Columns.Add("VALOR");
				rResumo.Columns.Add("TAXA_ADM");
				DataRow r;
				DataTable rTblE = utils.getTblDGV(listUnEmpen);
				bool bNormReInclu = false;
				DataTable[] tDifs;
				SYRELINClassBD cUC = FIntResum.getClassUC(false);
				// A pipe-delimited set of "project-company-sector" keys. A combination already in
				// it is not added again, so repeated grid rows are not summed twice.
				string sJaChecou = "|";
				// Holds only accounts with a positive administrative rate. Accounts missing from
				// it get a zero fee.
				DataSet rTblTx = FIntResum.getDataSet("select CODIG_CONTA, TAXA_CONTA from INTEG_CTA where TAXA_CONTA > 0");
				#region Lê cada Setor Pagador/Evento
				foreach (DataRow rLin in rTblE.Rows)
				{
					utils.cancParada(rTblE.Rows.Count, false);
					// The arguments are the project code, whether PRINC_PJATV is "1", the company,
					// the sector, the literal "1" and the current payroll code.
					tDifs = getTblsLctoPgtEmpen(Funcoes.StrToInt(rLin["CODIG_PJATV"].ToString()), rLin["PRINC_PJATV"].ToString().Equals("1"), Funcoes.StrToInt(rLin["EMPRE_SERVI"].ToString()), Funcoes.StrToInt(rLin["SETOR_SERVI"].ToString()), "1", FIntResum.fieldByName("CODIG_FOLHA").Value.ToString());
					if (!sJaChecou.Contains("|" + rLin["CODIG_PJATV"].ToString() + "-" + rLin["EMPRE_SERVI"].ToString() + "-" + rLin["SETOR_SERVI"].ToString() + "|"))
					{
						//executo apenas na primeira vez
						foreach (DataRow rDif in tDifs[1].Rows)
						{
							string sCod = rDif["CODIGO"].ToString();
							string sDes = rDif["DESCRICAO"].ToString();
							double dTxAdm = 0;
							r = null;
							// The rate is looked up only when the code is purely numeric (soNumero
							// leaves it unchanged). A code with other characters therefore gets no
							// fee.
							if (Funcao.soNumero(sCod).Equals(sCod)) r = utils.getLinhaTBL(rTblTx.Tables[0], "CODIG_CONTA", sCod);
							if (r != null) dTxAdm = Funcoes.StrToCurr(r["TAXA_CONTA"].ToString());
							// Codes 8 and 9, or every code under option 3, are split by sector.
							// Example: code "8" in sector 12 becomes "8-12", and the sector
							// description is appended to the account description.
							if (bSinteti | bSubdiv) if ((sCod.Equals("8") | sCod.Equals("9")) | bSubdiv)
							{
								sCod = sCod + "-" + rLin["SETOR_SERVI"].ToString();
								sDes = sDes + "-" + rLin["DESCR_SETOR"].ToString();
							}
							r = utils.getLinhaTBL(rResumo, "UNIDADE", "CONTA", rLin["UNCON_SECRE"].ToString(), sCod);
							double dValTx = 0;
							// Fee = value × rate / 100, rounded to 2 places. Example: 1000.00 at a
							// 2.5 rate gives 25.00.
							if (dTxAdm > 0) dValTx = System.Math.Round(Funcoes.StrToCurr(rDif["VALOR"].ToString()) * dTxAdm / 100, 2);
							
							if (r == null)
							{
								cUC.fieldByName("CODIG_UNCON").Value = rLin["UNCON_SECRE"].ToString();
								cUC.setVlrObjChave();
								// A new unit/account pair takes the unit description from the cUC
								// record loaded by key. A positive fee also creates a "Tx_" row
								// whose VALOR is the fee, with zero TAXA_ADM.
								rResumo.Rows.Add(new object[] {rLin["UNCON_SECRE"].ToString(), cUC.fieldByName("DESCR_UNCON").Value.ToString(), sCod, rDif["CODIG_EVENT"].ToString(), rLin["SETOR_SERVI"].ToString(), sDes, rDif["VALOR"].ToString(), dValTx.ToString() });
								if (dValTx > 0) rResumo.Rows.Add(new object[] {rLin["UNCON_SECRE"].ToString(), cUC.fieldByName("DESCR_UNCON").Value.ToString(), "Tx_" + sCod, rDif["CODIG_EVENT"].ToString(), rLin["SETOR_SERVI"].ToString(), Empresa.Nome + " - Tx " + sDes, dValTx.ToString(), "0,00" });
							}
							else
							{
								// Values are kept as strings and re-parsed with StrToCurr on every
								// accumulation. The matching "Tx_" row, when present, grows by the
								// same fee.
								r["VALOR"] = (Funcoes.StrToCurr(r["VALOR"].ToString()) + Funcoes.StrToCurr(rDif["VALOR"].ToString())).ToString();
								r["TAXA_ADM"] = (Funcoes.StrToCurr(r["TAXA_ADM"].ToString()) + dValTx).ToString();
								r = utils.getLinhaTBL(rResumo, "UNIDADE", "CONTA", rLin["UNCON_SECRE"].ToString(), "Tx_" + sCod);
								if (r != null) r["VALOR"] = (Funcoes.StrToCurr(r["VALOR"].ToString()) + dValTx).ToString();
							}
						}
						sJaChecou = sJaChecou + rLin["CODIG_PJATV"].ToString() + "-" + rLin["EMPRE_SERVI"].ToString() + "-" + rLin["SETOR_SERVI"].ToString() + "|";
					}
				}
				#endregion
				cUC = null;
				rTblE.Dispose();
				rTblTx.Dispose();
				
				string sNomeLinha;
				// bNormReInclu stays false, so the order is unit, sector, event. ToTable copies
				// the rows in that sorted order.
				if (bNormReInclu) rResumo.DefaultView.Sort = "UNIDADE, DESCR_CONTA";
				else rResumo.DefaultView.Sort = "UNIDADE, SETOR_SERVI, CODIG_EVENT";
				rResumo = rResumo.DefaultView.ToTable();
				string anTot = "|VALOR|";
				utils.finalParada();
				
				#region Excel
				if (frmOp3.rbOpcao_1.Checked || frmOp3.rbOpcao_3.Checked || frmOp3.rbOpcao_4.Checked)
				{
					SaveFileDialog optFile = new SaveFileDialog();
					optFile.FileName = "RelDescontos.xls";
					if (optFile.ShowDialog() == DialogResult.OK)
					{
						if (utils.arquivTaAbert(optFile.FileName))
							Funcao.msgErroSimpl("Esse arquivo já está aberto! Tente com outro nome ou feche-o.");
						else
						{
							DataTable pRES = new DataTable();
							pRES.Columns.Add("DESCRICAO");
							// Option 4 pivots the data: one row per account code and one column
							// per distinct unit description, followed by TOTAL. The column list
							// names TOTAL and every unit column.
							if (frmOp3.rbOpcao_4.Checked) // Relação de contas por Unidade de Controle (colunas)
							{
								pRES.Columns.Add("COD_CONTA");
								anTot = "|TOTAL|";
								foreach (DataRow p in rResumo.Rows)
									if (!Funcoes.columExist(pRES, p["DESCRICAO"].ToString()))
								{
									pRES.Columns.Add(p["DESCRICAO"].ToString());
									anTot += p["DESCRICAO"].ToString() + "|";
								}
								pRES.Columns.Add("TOTAL");
							}
							else pRES.Columns.Add("VALOR");
							int indUnid = 0;
							string sValTot;
							foreach (DataRow p in rResumo.Rows)
							{
								// For option 3, a unit header and a column caption row are
								// inserted whenever the unit changes. indUnid starts at 0, so the
								// first unit also gets a header.
								if (!p["UNIDADE"].ToString().Equals(indUnid.ToString()) && frmOp3.rbOpcao_3.Checked)
								{
									pRES.Rows.Add(new object[] { p["DESCRICAO"].ToString() });
									pRES.Rows.Add(new object[] { "Descrição da conta", "Total" });
									indUnid = Funcoes.StrToInt(p["UNIDADE"].ToString());
								}
								sNomeLinha = p["DESCR_CONTA"].ToString();
								// When a fee exists the shown value is net. Example: 1000.00 −
								// 25.00 = 975.00. Option 3 also adds the gross value and the fee
								// to the line text.
								if (Funcoes.StrToCurr(p["TAXA_ADM"].ToString()) > 0)
								{
									sValTot = (Funcoes.StrToCurr(p["VALOR"].ToString()) - Funcoes.StrToCurr(p["TAXA_ADM"].ToString())).ToString("n");
									if (frmOp3.rbOpcao_3.Checked) sNomeLinha += " (Total bruto " + Funcoes.StrToCurr(p["VALOR"].ToString()).ToString("n") + " - Tx adm " + Funcoes.StrToCurr(p["TAXA_ADM"].ToString()).ToString("n") + ")";
								}
								else sValTot = Funcoes.StrToCurr(p["VALOR"].ToString()).ToString("n");

								if (frmOp3.rbOpcao_4.Checked)
								{
									// Rows are matched by account code, so one account shares a
									// row across units. Its label comes from the first occurrence,
									// and a value for a unit adds to that cell.
									r = utils.getLinhaTBL(pRES, "COD_CONTA", p["CONTA"].ToString());
									if (r == null)
									{
										#region Não encontrada, pego do zero
										r = pRES.NewRow();
										r["COD_CONTA"] = p["CONTA"].ToString();
										r["DESCRICAO"] = sNomeLinha;
										r[p["DESCRICAO"].ToString()] = sValTot;
										pRES.Rows.Add(r);
										#endregion
									}
									else r[p["DESCRICAO"].ToString()] = (Funcoes.StrToCurr(r[p["DESCRICAO"].ToString()].ToString()) + Funcoes.StrToCurr(sValTot)).ToString("n");
								}
								else pRES.Rows.Add(new object[] { sNomeLinha, sValTot });
							}
							if (frmOp3.rbOpcao_4.Checked) {
								// Once COD_CONTA is removed, DESCRICAO is at index 0 and TOTAL is
								// last. The loop sums only the unit columns between them. Example:
								// DESCRICAO, U1, U2, TOTAL sums U1 + U2.
								pRES.Columns.Remove("COD_CONTA");
								double dValBrut = 0;
								foreach (DataRow rLin in pRES.Rows) {
									dValBrut = 0;
									for (int i = 1; i < pRES.Columns.Count - 1; i++) dValBrut += Funcoes.StrToCurr(rLin[i].ToString());
									rLin["TOTAL"] = dValBrut.ToString("n");
								}
								pRES.DefaultView.Sort = "DESCRICAO";
								ModelPers.getExcelTbl(pRES.DefaultView.ToTable(), optFile.FileName, true, anTot, true, new string[] { listFol.CurrentRow.Cells["TITUL_FOLHA"].Value.ToString(), "Relação de descontos da folha por Unidade de Controle em Colunas" });
							}
							else {
								ModelPers.getExcelTblSemTit(pRES, optFile.FileName, true, anTot, true, new string[] { listFol.CurrentRow.Cells["TITUL_FOLHA"].Value.ToString(), "Relação de descontos da folha por Unidade de Controle" });
							}
							utils.abreArquiv(optFile.FileName);
							pRES.Dispose();
						}
					}
					optFile.Dispose();
				}
				#endregion
				#region PDF ou Word, apenas para os formatos abaixo
				else
				{
					DataTable tPensoes;
					// The payroll competence is used in both PDF tables. Prefixed with "01/", it
					// is parsed as a date to get the month name and year.
					string sMes = listFol.CurrentRow.Cells["COMPE_FOLHA"].Value.ToString();
					if (frmOp3.rbOpcao_5.Checked) {
						#region Tabela de Pensões
						tPensoes = new DataTable();
						tPensoes.Columns.Add("UNIDADE");
						tPensoes.Columns.Add("COMPE_PENSAO");
						tPensoes.Columns.Add("NOMES_SERVI");
						tPensoes.Columns.Add("VALOR_PENSAO");
						// Pensions are read for the payroll of the current listFol row, with
						// quotes doubled, and ordered by name.
						DataSet rPDifPens = FIntResum.getDataSet("select SEC.DESCR_SECRE, PENS.NOMES_SERVI, PENS.VALOR_EVENT from INTEG_PENSAO PENS join INTEG_SECRETARIA SEC on PENS.EMPRE_SERVI = SEC.CODIG_SECRE where PENS.CODIG_FOLHA = '" + listFol.CurrentRow.Cells["CODIG_FOLHA"].Value.ToString().Replace("'", "''") + "' order by PENS.NOMES_SERVI");
						foreach (DataRow rDife in rPDifPens.Tables[0].Rows) tPensoes.Rows.Add(new object[] { rDife["DESCR_SECRE"].ToString(), sMes, rDife["NOMES_SERVI"].ToString(), Funcoes.StrToCurr(rDife["VALOR_EVENT"].ToString()).ToString("n") });
						rPDifPens.Dispose();
						#endregion
					}
					else {
						tPensoes = criaTblMalaDirCons();
						// Account "11" is left out. The values fill criaTblMalaDirCons by
						// position: unit, account description as creditor, gross, fee, net (gross
						// minus fee), competence and month name with year.
						foreach (DataRow rIn in rResumo.Rows) if (!rIn["CONTA"].ToString().Equals("11")) tPensoes.Rows.Add(new object[] { rIn["DESCRICAO"].ToString(), rIn["DESCR_CONTA"].ToString(), Funcoes.StrToCurr(rIn["VALOR"].ToString()).ToString("n"), Funcoes.StrToCurr(rIn["TAXA_ADM"].ToString()).ToString("n"), (Funcoes.StrToCurr(rIn["VALOR"].ToString()) - Funcoes.StrToCurr(rIn["TAXA_ADM"].ToString())).ToString("n"), sMes, Funcoes.StrToDate("01/" + sMes).ToString("MMMM").ToUpper() + "/" + Funcoes.StrToDate("01/" + sMes).ToString("yyyy") });
					}
					#region PDF padrão
					if (frmOp3.rbOpcao_2.Checked)
					{
						SaveFileDialog optFile = new SaveFileDialog();
						optFile.FileName = "ConsignadosFolha.pdf";
						if (optFile.ShowDialog() == DialogResult.OK)
						{
							if (utils.arquivTaAbert(optFile.FileName))
								Funcao.msgErroSimpl("Esse arquivo já está aberto! Tente com outro nome ou feche-o.");
							else
							{
								// getFichasExtra takes "1" for the creditor layout and "2" for
								// pensions. A null report means nothing is saved or opened.
								fichasEmpPDF calc = new fichasEmpPDF(tPensoes, listFol.CurrentRow.Cells["TITUL_FOLHA"].Value.ToString(), listFol.CurrentRow.Cells["TIPO_FOLHA"].Value.ToString());
								Report fichasRep = calc.getFichasExtra("1");
								if (fichasRep != null)
								{
									fichasRep.Save(optFile.FileName);
									
									utils.abreArquiv(optFile.FileName);
									fichasRep = null;
								}
								calc = null;
							}
						}
						optFile.Dispose();
					}
					#endregion
					#region PDF padrão - Pensões
					else if (frmOp3.rbOpcao_5.Checked)
					{
						SaveFileDialog optFile = new SaveFileDialog();
						optFile.FileName = "PensoesFolha.pdf";
						if (optFile.ShowDialog() == DialogResult.OK)
						{
							if (utils.arquivTaAbert(optFile.FileName))
								Funcao.msgErroSimpl("Esse arquivo já está aberto! Tente com outro nome ou feche-o.");
							else
							{
								fichasEmpPDF calc = new fichasEmpPDF(tPensoes, listFol.CurrentRow.Cells["TITUL_FOLHA"].Value.ToString(), listFol.CurrentRow.Cells["TIPO_FOLHA"].Value.ToString());
								Report fichasRep = calc.getFichasExtra("2");
								if (fichasRep != null)
								{
									fichasRep.Save(optFile.FileName);
									
									utils.abreArquiv(optFile.FileName);
									fichasRep = null;
								}
								calc = null;
							}
						}
						optFile.Dispose();
					}
					#endregion
					#region Word Mala Direta -> credenciamento a consignados
					else
					{
						// Writes the table to MalaDiretaN.xls in the program folder and calls
						// fecharAppNaMarra with "EXCEL". It then lists models of type 12 and runs
						// exibMaladirPadr on the chosen one, if any.
						string sCaminProg = Application.StartupPath + "\\MalaDiretaN.xls";
						ModelPers.getExcelTbl(tPensoes, sCaminProg, true, "", true);
						frmListModelPers.fecharAppNaMarra("EXCEL");
						frmListModelPers frmLMP = new frmListModelPers("", "TIPO_MODEL = '12'", "");
						frmLMP.ShowDialog();
						if (frmLMP.FModelPers != null) frmLMP.FModelPers.exibMaladirPadr("", null, null, false, false);
						frmLMP.FModelPers = null;
						frmLMP.Dispose();
					}
					#endregion
					tPensoes.Dispose();
				}
				#endregion
				rResumo.Dispose();
			}
			frmOp3.Dispose();
		}
		
		void rbRem_Temp_Click(object sender, EventArgs e)
		{
			// carrRemanej receives a null table by reference, with false as its second argument.
			DataTable rConsigs = null;
			carrRemanej(ref rConsigs, false);
		}
		
		private void btnManMalaDir_Click(object sender, EventArgs e)
		{
			// Writes one sample row in the mail-merge layout to the same MalaDiretaN.xls used by
			// the export, then opens the model editor.
			string sCaminProg = Application.StartupPath + "\\MalaDiretaN.xls";
			DataTable rConsig = criaTblMalaDirCons();
			rConsig.Rows.Add(new object[] { "Unidade teste", "CREDOR TESTE", "1.000,00", "50,00", "950,00", DateTime.Now.ToString("MM/yyyy"), DateTime.Now.ToString("MMMM").ToUpper() + "/" + DateTime.Now.ToString("yyyy") });
			ModelPers.getExcelTbl(rConsig, sCaminProg, true, "", true);
			rConsig.Dispose();

			frmCadModPers frmSel = new frmCadModPers();
			frmSel.ShowDialog();
			frmSel.Dispose();
		}

        private void btnSavLogRel_Click(object sender, EventArgs e)
        {
            // Saves the report logo shown in logoRel under the key "LG_RELAT".
            frmConfigura.salvLogo(logoRel, "LG_RELAT");
        }

        private void btnDelLogRel_Click(object sender, EventArgs e)
        {
            // Deletes the "LG_RELAT" logo, passing the picture and the delete button to
            // frmConfigura.delLogo.
            frmConfigura.delLogo(logoRel, "LG_RELAT", btnDelLogRel);
        }

		private void btnAttFopag_Click(object sender, EventArgs e)
		{
			// Delegates entirely to frmPrincipal.attFopag.
			frmPrincipal.attFopag();
		}
	}
}
