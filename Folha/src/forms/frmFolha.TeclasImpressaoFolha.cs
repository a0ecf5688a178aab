/*
 * Handles the payroll form's keyboard shortcuts and its printing actions. The form-level key
 * handler runs one block per shortcut: focus switching, a log viewer, filters, a month-wide check
 * of net pay against a threshold, and retitling of the folha. The two list handlers map Insert and
 * Delete to the add and remove buttons. BtnImprimirClick and gerArqIntegracao build report SQL
 * from getSqlFolha, a WHERE clause, and ORDER BY text from the FOrdConfer and FOrdFechFol codes.
 * gerArqIntegracao emits one report per bank found in the folha.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Componentes.SYRELIN.Bases;

using comum;

using Folha.classes;

namespace Folha.forms
{
	public partial class frmFolha : frmPadrao
	{
		/// <summary>
		/// Each shortcut is tested separately in sequence, so one keystroke can run several blocks.
		/// For example, Ctrl+Shift+L toggles button5 here and also shows btnLcWCTblPend further
		/// down.
		/// </summary>
		void FrmFolhaKeyDown(object sender, KeyEventArgs e) {
			if ((e.KeyData == (Keys.L | Keys.Shift | Keys.Control)))
				button5.Visible = !button5.Visible;
			
			// Alternar para a lista no modo de alteração de folha
			if ((e.KeyCode == Keys.F12) && (tabControl1.SelectedTab == tabAlterfolha)) {
				// F12 swaps focus between the employee grid and the event grid, but only while the
				// alteration tab is selected.
				if (ActiveControl == listFunc)
					listEvent.Focus();
				else
					listFunc.Focus();
			}
			
			if (e.KeyCode == Keys.F11) {
				// The log target defaults to the folha and its title. It is replaced by a resumo
				// or an item below, depending on which grid has focus.
				SYRELINClassBD objLog = folha;
				string strTitJan = "LOG - " + folha.Titulo.Value.ToString();
				if(ActiveControl != null)
					if (ActiveControl == listFunc) {
			  			// The resumo is keyed by CODIG_RESUM from the current employee row and
			  			// loaded with setVlrObjChave. The grid must have a current row.
			  			ResumoFolha objResFol = new ResumoFolha();
			  			objResFol.Chave.Value = listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString();
			  			objResFol.setVlrObjChave();
			  			objLog = objResFol;
			  			strTitJan = "LOG - " + listFunc.CurrentRow.Cells["NOMES_SERVI"].Value.ToString();
			  		}
			  		else
			  			if (ActiveControl == listEvent) {
				  			// An item needs both keys: the resumo code from the employee grid and
				  			// the event code from the event grid's current row.
				  			ItemFolha objItemFol = new ItemFolha();
				  			objItemFol.ChavResumo.Value = listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString();
				  			objItemFol.CodEvent.Value = listEvent.CurrentRow.Cells["CODIG_EVENT"].Value.ToString();
				  			objItemFol.setVlrObjChave();
				  			objLog = objItemFol;
				  			strTitJan = "LOG - " + listEvent.CurrentRow.Cells["DESCR_TIPEV"].Value.ToString();
				  		}
			  		
			  		// The dialog opens even when no control is active; in that case it shows the
			  		// folha's own log.
			  		frmLog objfrmLog = new frmLog(objLog);
					objfrmLog.Text = strTitJan;
					objfrmLog.ShowDialog();
					objfrmLog.Dispose();
					
					if (objLog != folha)
						objLog = null;
			  	}
			
			// Localizar realizar filtro
			if ((e.KeyData == (Keys.L  | Keys.Control)) || 
			    (e.KeyCode == Keys.F7))
				BtnLocFuncClick(null, null);
			
			// F6 is ignored when the employee grid is empty.
			if ((e.KeyCode == Keys.F6) && (listFunc.Rows.Count > 0)) {
				clicF6(0);
			}
			
			if ((e.KeyData == (Keys.L | Keys.Shift | Keys.Control)))
				btnLcWCTblPend.Visible = true;
			
			if ((e.KeyData == (Keys.N | Keys.Shift | Keys.Control)))
				verNegativ();
			
			if ((e.KeyData == (Keys.S | Keys.Shift | Keys.Control))) {
				// The threshold default uses the Brazilian number format. Whatever the user types
				// is normalised by Funcao.fmtNum before it is parsed and shown.
				string strValMax = "1.500,00";
				strValMax = utils.inputQuery("Listar acima de:", strValMax, false);
				strValMax = Funcao.fmtNum(strValMax);
				
				utils.inicParada("AGUARDE, verificando acima de 1.500,00...");
				
				// Builds the first and last day of the folha's month. For a folha in a 30-day
				// month, dtInic is day 1 and dtFin is day 30, so every folha in that month is
				// included.
				DateTime dtInic = Funcoes.StrToDate("01/" + Funcoes.StrToDate(folha.Data.Value.ToString()).ToString("MM/yyyy"));
				DateTime dtFin = Funcoes.StrToDate(DateTime.DaysInMonth(dtInic.Year, dtInic.Month).ToString() + "/" + dtInic.ToString("MM/yyyy"));
				// Sums item values per link, event type and company across the month, restricted
				// to servers with TPCTA_SERVI = 'S'. Ordering by name and then link keeps each
				// link's rows together, which the control-break loop below depends on.
				string strSQL = "select RF.CODIG_VINCU, S.NOMES_SERVI, IT.TIPO_EVENT, SV.CODIG_EMPRE, sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
					+ "where F.DATA_FOLHA between '" + folha.ExecBco.getFormDatSQL(dtInic) + "' and '" + folha.ExecBco.getFormDatSQL(dtFin) + "' and S.TPCTA_SERVI = 'S' group by RF.CODIG_VINCU, S.NOMES_SERVI, IT.TIPO_EVENT, SV.CODIG_EMPRE order by S.NOMES_SERVI, RF.CODIG_VINCU";
				DataSet objDataSet = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
				
				bool AuxCancel = false;
				double dblAux  = 0;
				double dblProv = 0;
				double dblDesc = 0;
				string strCodVincAux = "";
				DataRow objLinha = null;
				DataTable objTbBusca = new DataTable();
				objTbBusca.Columns.Add("SECRETARIA");
				objTbBusca.Columns.Add("MATRICULA");
				objTbBusca.Columns.Add("NOME");
				objTbBusca.Columns.Add("VALOR");
				// Control-break loop: type 'V' rows add to proventos and any other type adds to
				// descontos. When the link code changes, the previous link's net and its last row
				// go to carrFuncAcimDe. For example, V 2000 and D 300 give a net of 1700, which is
				// compared with a threshold of 1500.
				foreach (DataRow objLinhaBD in objDataSet.Tables[0].Rows) {
					// On cancel, both totals are zeroed before leaving the loop. The flush after
					// the loop then passes a net of 0 for the interrupted link.
					if (utils.cancParada(objDataSet.Tables[0].Rows.Count, true)) {
						AuxCancel = true;
						dblProv = 0;
						dblDesc = 0;
						break;
					}
					
					// The empty-string check skips the first row, because no previous link exists
					// yet to emit.
					if (!strCodVincAux.Equals("") && !strCodVincAux.Equals(objLinhaBD["CODIG_VINCU"].ToString())) {
						carrFuncAcimDe((dblProv - dblDesc), Funcoes.StrToCurr(strValMax), objLinha, ref objTbBusca);
						dblProv = 0;
						dblDesc = 0;
					}
					
					dblAux = Funcoes.StrToCurr(objLinhaBD["TOTAL"].ToString());
					if (objLinhaBD["TIPO_EVENT"].ToString().Equals("V"))
						dblProv += dblAux;
					else
						dblDesc += dblAux;
					
					strCodVincAux = objLinhaBD["CODIG_VINCU"].ToString();
					objLinha = objLinhaBD;
				}
				
				// The last link is never emitted inside the loop, so it is flushed here. objLinha
				// stays null when the query returns no rows.
				if (objLinha != null)
					carrFuncAcimDe((dblProv - dblDesc), Funcoes.StrToCurr(strValMax), objLinha, ref objTbBusca);
				objDataSet.Dispose();
				objDataSet = null;
				
				// After a cancel, the bank list and its count and total fields are reset.
				if (AuxCancel) {
					listaFuncBco.Items.Clear();
					edtTotBco.Text = "0";
					edtQtdBco.Text = "0";
				}
				
				edtTotBco.Text = Funcoes.StrToCurr(edtTotBco.Text).ToString("n");
				edtBanco.Focus();
				utils.finalParada();
				
				// The popup and the result grid appear only when at least one link passed
				// carrFuncAcimDe into objTbBusca.
				if (objTbBusca.Rows.Count > 0) {
					MessageBox.Show("Existe Funcionário acima de " + strValMax + " !!!", "Exemplo Sistemas");
					
					frmExibCons objfrmExibCons = new frmExibCons("Pagamento líquido acima de " + strValMax, objTbBusca, 570, new int[] { 20, 40, 19 });
					objfrmExibCons.ShowDialog();
					objfrmExibCons.Dispose();
				} else
					MessageBox.Show("Não foi encontrado!!!", "Exemplo Sistemas");
				
				objTbBusca = null;
			}
			
			if ((e.KeyData == (Keys.T | Keys.Shift | Keys.Control))) {
				// Ctrl+Shift+T recomputes the title from the folha date and type and saves it with
				// alterar.
				folha.Titulo.Value = frmCadFolha.getTitFolha(Funcoes.StrToDate(folha.Data.Value.ToString()), folha.Tipo.Value.ToString());
				folha.alterar();
			}
			
			// F4 reapplies the stored filter. The employee grid is reloaded only when the
			// alteration tab is showing.
			if (e.KeyCode == Keys.F4) {
				filtArmazenad();
				ajustPainFiltro();
				if (tabControl1.SelectedTab == tabAlterfolha)
					carrListFunc(null);
				habDesbCpoFiltr();
			}
		}
		
		/// <summary>
		/// Insert and Delete act only while btnIncFunc is visible, so hiding that button also
		/// disables the keys.
		/// </summary>
		void ListFuncKeyDown(object sender, KeyEventArgs e) {
			if (btnIncFunc.Visible)
				switch (e.KeyCode) {
		  			case Keys.Insert:
		  				BtnIncFuncClick(null, null);
		  				break;
		  			case Keys.Delete:
		  				BtnExcFuncClick(null, null);
		  				break;
		  		}
			
			// Localizar Funcionario
			if (e.KeyData == (Keys.L  | Keys.Control)) {
				// Ctrl+L opens the server lookup, switches to the alteration tab, and moves to the
				// grid row whose CODIG_VINCU equals the chosen matricula. An empty matricula
				// leaves the position unchanged.
				Servidor objServ = new Servidor();
				objServ.Consultar("");
				tabControl1.SelectedTab = tabAlterfolha;
				if (!objServ.Matricula.Value.ToString().Equals(""))
					utils.posDGV(listFunc, "CODIG_VINCU", objServ.Matricula.Value.ToString());
				objServ = null;
			}
		}
		
		/// <summary>
		/// Same Insert and Delete mapping for events, enabled by the visibility of btnAltEvent.
		/// </summary>
		void ListEventKeyDown(object sender, KeyEventArgs e) {
			if (btnAltEvent.Visible)
				switch (e.KeyCode) {
			  			case Keys.Insert:
			  				BtnNovEventClick(null, null);
			  				break;
			  			case Keys.Delete:
			  				BtnExcEventClick(null, null);
			  				break;
			  		}
		}
		
		void BtnImprimirClick(object sender, EventArgs e) {
			// When FBloqFech is set, printing stops before any dialog is shown.
			if (frmPrincipal.FBloqFech) {
				Funcao.msgErroSimpl("Sistema bloqueado para esse tipo de impressao! Favor entrar com contato com a Exemplo Sistemas");
				return ;
			}
			
			DialogResult dlgRes = MessageBox.Show("Deseja visualizar a impressão?", "Exemplo Sistemas", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dlgRes == DialogResult.Cancel)
				return ;
			
			// The order is adjusted for the typed unit code before the report is built.
			if (!edtCodUC.Text.Equals(""))
				ajustOrdFolha(edtCodUC.Text);
			
			// Yes previews the print, and No prints directly.
			bool rptLandScape = (dlgRes == DialogResult.No);
			// Folha type "3" is passed to impFolha as a flag.
			bool EhFchIndi = ((folha.Tipo.Value.ToString()).Equals("3"));
			RPMReport objrptlib = new RPMReport("", rptLandScape);
			objrptlib.OrdConfer = FOrdConfer;
			objrptlib.OrdFechFol = FOrdFechFol;
			listDetalhes.Focus();
			string strTituloCab = "Unidade: " + edtDescUC.Text;
			if (!edtDescSecret.Text.Equals(""))
				strTituloCab += (" - Secretaria: " + edtDescSecret.Text);
			if (!edtDescSecao.Text.Equals(""))
				strTituloCab += (" - Secao: " + edtDescSecao.Text);
			// With the setor detail option, the title takes column 1 of the detail grid's current
			// row. That grid must have a current row.
			if (rbDet_Setor.Checked)
				strTituloCab += (" - " + listDetalhes.CurrentRow.Cells[1].Value.ToString());
			objrptlib.LinTitulo = new string[] { folha.Titulo.Value.ToString(), strTituloCab, "" };
			RelFecham objRel = new RelFecham(objrptlib, folha.Compet.Value.ToString(), Funcoes.StrToInt(folha.Chave.Value.ToString()));
			// The unit-detail option sorts by getOrdByConfer and sets OrdFechFol to FOrdConfer, so
			// both report orderings match. The other path sorts by name and link.
			if (rbDet_UC.Checked) {
				objrptlib.OrdFechFol = FOrdConfer;
				objRel.impFolha(getSqlFolha() + " where " + getWherResPers(true) + " order by " + getOrdByConfer() + ", IT.TIPO_EVENT desc, IT.CODIG_EVENT",
				                false, true, false, EhFchIndi, rbFolCPF_Sim.Checked);
			} else
				objRel.impFolha(getSqlFolha() + " where " + getWherResPers(true) + " order by S.NOMES_SERVI, RF.CODIG_VINCU, IT.TIPO_EVENT desc, IT.CODIG_EVENT",
				                false, false, false, EhFchIndi, rbFolCPF_Sim.Checked);
		}
		
		/// <summary>
		/// Returns SELECT and FROM only; callers append " where ..." and " order by ...". All joins
		/// are inner, so items lacking a matching cargo, setor, secao or secretaria row are left
		/// out.
		/// </summary>
		public static string getSqlFolha() {
			return "select RF.CODIG_RESUM, RF.CODIG_VINCU, S.CODIG_SERVI, S.NOMES_SERVI, S.CPF_SERVI, S.PASEP_SERVI, SV.DTADM_SERVI, RF.EMPRE_SERVI, SEC.DESCR_SECRE, RF.SECAO_SERVI, F.TIPO_FOLHA, F.SUBTP_FOLHA, SC.DESCR_SECAO, IT.CODIG_EVENT, TP.DESCR_TIPEV, TP.EVVIN_TIPEV, TP.APLIC_PREVI, IT.QUANT_EVENT, IT.TIPO_EVENT, IT.VALOR_EVENT, FC.DESCR_CARGO, SV.HORIS_SERVI, RF.TPPRE_RESUM, RF.SETOR_SERVI, ST.DESCR_SETOR, TP.APLIC_IPMA, TP.CALCU_DECIM, TP.CALCU_FERIA, TP.APLIC_IRRF, FC.CODIG_RPMCG, RF.PROFE_CDSD, RF.EXCED_DIARI, RF.BASE_INSS, RF.APOSE_ESPEC, RF.QTDDP_IRRF " +
			       "from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO";
		}
		
		/// <summary>
		/// Maps FOrdConfer to ORDER BY columns. "1" sorts by secretaria, "3" by seção, "4" by
		/// secretaria then setor. Any other value, "2" included, sorts by secretaria then seção.
		/// Name and link break ties.
		/// </summary>
		private string getOrdByConfer() {
			string strOrderBy = "";
			switch (FOrdConfer) {
				case "1":
					strOrderBy = "RF.EMPRE_SERVI, S.NOMES_SERVI, RF.CODIG_VINCU";
					break;
				case "3" :
					strOrderBy = "RF.SECAO_SERVI, S.NOMES_SERVI, RF.CODIG_VINCU";
					break;
				case "4" :
					strOrderBy = "RF.EMPRE_SERVI, RF.SETOR_SERVI, S.NOMES_SERVI, RF.CODIG_VINCU";
					break;
				default:
					strOrderBy = "RF.EMPRE_SERVI, RF.SECAO_SERVI, S.NOMES_SERVI, RF.CODIG_VINCU";
					break;
			}
			
			return strOrderBy;
		}
		
		/// <summary>
		/// Same mapping as getOrdByConfer, but driven by FOrdFechFol, so the two must be changed
		/// together.
		/// </summary>
		private string getOrdByPrinc() {
			string strOrderBy = "";
			switch (FOrdFechFol) {
				case "1":
					strOrderBy = "RF.EMPRE_SERVI, S.NOMES_SERVI, RF.CODIG_VINCU";
					break;
				case "3" :
					strOrderBy = "RF.SECAO_SERVI, S.NOMES_SERVI, RF.CODIG_VINCU";
					break;
				case "4" :
					strOrderBy = "RF.EMPRE_SERVI, RF.SETOR_SERVI, S.NOMES_SERVI, RF.CODIG_VINCU";
					break;
				default:
					strOrderBy = "RF.EMPRE_SERVI, RF.SECAO_SERVI, S.NOMES_SERVI, RF.CODIG_VINCU";
					break;
			}
			
			return strOrderBy;
		}
		
		private string getOrdByFolha() {
			// Adds event ordering so that, within each employee, items sort by type descending and
			// then by event code.
			return getOrdByPrinc() + ", IT.TIPO_EVENT desc, IT.CODIG_EVENT";
		}
		
		void ChBxUtFilPagInClick(object sender, EventArgs e) { }
		
		void CbFolPgtoClick(object sender, EventArgs e) {
			// The three option groups are shown or hidden together with the payment-folha
			// checkbox.
			gbComHE.Visible = cbFolPgto.Checked;
			gbFolArquiv.Visible = gbComHE.Visible;
			gbFolCPFPasep.Visible = gbComHE.Visible;
		}
		
		private bool taFiltrado() {
			return (!FWherAux.Equals(""));
		}
		
		/// <summary>
		/// Returns an empty string when FWherAux is empty, so callers must handle a blank clause.
		/// Otherwise it gives the folha key ANDed with FWherAux, with or without a leading "where".
		/// </summary>
		private string getWherPers(bool comStrWher) {
			string strWhereNew = "";
			if (taFiltrado()) {
				if (comStrWher)
					strWhereNew = "where RF.CODIG_FOLHA = " + folha.Chave.Value.ToString();
				else
					strWhereNew = "RF.CODIG_FOLHA = " + folha.Chave.Value.ToString();
				strWhereNew += (" and " + FWherAux);
			}
			return strWhereNew;
		}
		
		private void setNewCNPJEmpr(string codUC) {
			// A blank unit code does nothing. When the unit's management unit has a non-null key,
			// its CNPJ and name overwrite the static Empresa values.
			if (!codUC.Equals("")) {
				UnidGestor objUG = new UnidGestor();
				objUG = objUG.getUGbyUC(Funcoes.StrToInt(codUC));
				if (!Funcao.chavNula(objUG)) {
					Empresa.Cnpj = objUG.Cnpj.Value.ToString();
					Empresa.Nome = objUG.Nome.Value.ToString();
				}
				objUG = null;
			}
		}
		
		private bool ehResContab() {
			bool EhResCont = false;
			frmOpcoes objfrmOpcoes = new frmOpcoes();
			objfrmOpcoes.rbOpcao_1.Text = "Resumo detalhado por eventos/resumo Previdência";
			objfrmOpcoes.rbOpcao_2.Text = "Resumo contábil detalhado por Elemento de Despesa";
			// Returns true only when the user confirms with option 2. Cancel or option 1 gives
			// false.
			if (objfrmOpcoes.ShowDialog() == DialogResult.OK)
				if (objfrmOpcoes.rbOpcao_2.Checked)
					EhResCont = true;
			objfrmOpcoes.Dispose();
			return EhResCont;
		}
		
		private void gerArqIntegracao(int VincEmpr, string tpFolha) {
			string strAuxFld = "";
			// When status is "2" and ChBxBuscCadast is unchecked, the bank stored on the resumo is
			// used. Otherwise the server's current registered bank is used.
			if (folha.Status.Value.ToString().Equals("2") && !ChBxBuscCadast.Checked) // buscar dados pendentes baixados
				strAuxFld = "RF.BANCO_SERVI";
			else
				strAuxFld = "S.BANCO_SERVI";
			string strSQL = "select " + strAuxFld + " from RESUMO_FOLHA RF join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE";
			string strTitFolha = folha.Titulo.Value.ToString();
			// Subtypes other than "1" append the competency with a slash after its second
			// character, so 012345 becomes 01/2345.
			if (!folha.SubTipo.Value.ToString().Equals("1"))
				strTitFolha += (" - " + folha.Compet.Value.ToString().Insert(2, "/"));
			string strDescUC = "Unidade: Todas";
			int intCodUC = 0;
			string strWhrAux;
			string strWhrCodFol = "RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "'";
			// VincEmpr 2 selects setor '2' and adds the CONCURSADOS suffix. Any other value
			// selects every other setor and adds TEMPORARIOS.
			if (VincEmpr == 2)
				strWhrCodFol += " and RF.SETOR_SERVI = '2'";
			else
				strWhrCodFol += " and RF.SETOR_SERVI <> '2'";
			if (!edtCodUCImp.Text.Trim().Equals("")) {
				// Quotes are doubled before the unit code is inserted. intCodUC stays 0 if the
				// code is not numeric.
				strWhrCodFol += (" and SEC.UNCON_SECRE = '" + edtCodUCImp.Text.Replace("'", "''") + "'");
				strDescUC = "Unidade: " + edtDescUCImp.Text;
				int.TryParse(edtCodUCImp.Text, out intCodUC);
			}
			// Grouping by the bank field yields one row per distinct bank, including blank. Each
			// row drives one report.
			strSQL += " where " + strWhrCodFol + " group by " + strAuxFld;
			DataSet objDataSet = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
			int tamPrg = objDataSet.Tables[0].Rows.Count;
			strSQL = getSqlFolha();
			bool rptLandScape = ((folha.Tipo.Value.ToString()).Equals("3"));
			if (VincEmpr == 2)
				strTitFolha += " - CONCURSADOS";
			else
				strTitFolha += " - TEMPORARIOS";
			string strAuxDescBco;
			foreach (DataRow objLinha in objDataSet.Tables[0].Rows) {
				// tamPrg counts down from the row count, so the label reads 1/N on the first bank
				// and N/N on the last.
				frmPrincipal.FAuxAguard = "Etapa: " + (objDataSet.Tables[0].Rows.Count - tamPrg + 1).ToString() + "/" + objDataSet.Tables[0].Rows.Count.ToString();
				strAuxDescBco = "";
				// A non-empty bank filters on that code and looks up its name. A blank bank
				// matches both '' and NULL, so servers without a bank are still reported.
				if (objLinha["BANCO_SERVI"].ToString() != "") {
					strWhrAux = strWhrCodFol + " and " + strAuxFld + " = '" + objLinha["BANCO_SERVI"].ToString().Replace("'", "''") + "'";
					Banco objBanco = new Banco();
					objBanco.Chave.Value = Funcoes.StrToInt(objLinha["BANCO_SERVI"].ToString());
					if (objBanco.setVlrObjChave())
						strAuxDescBco = objBanco.Nome.Value.ToString();
					objBanco = null;
				} else
					strWhrAux = strWhrCodFol + " and (" + strAuxFld + " = '' or " + strAuxFld + " is null)";
				RPMReport objrptlib = new RPMReport("", false);
				// Each integration report uses fixed ordering codes "1" in the report object. The
				// SQL order still comes from getOrdByFolha.
				objrptlib.OrdConfer = "1";
				objrptlib.OrdFechFol = "1";
				objrptlib.LinTitulo = new string[] { strTitFolha, strDescUC, "" };
				RelFecham objRel = new RelFecham(objrptlib, folha.Compet.Value.ToString(), Funcoes.StrToInt(folha.Chave.Value.ToString()));
				objRel.EhPerson = false;
				objRel.impResSecre(strSQL + " where " + strWhrAux + " order by " + getOrdByFolha(), rptLandScape, true, intCodUC, VincEmpr, strAuxDescBco, tpFolha);
				
				tamPrg--;
			}
			// Clears the shared progress label once all banks are done.
			frmPrincipal.FAuxAguard = "";
			objDataSet.Dispose();
			objDataSet = null;
		}
	}
}
