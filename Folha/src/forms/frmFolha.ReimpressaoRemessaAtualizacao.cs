/*
 * Reprints and edits stored bank remittances, recalculates payroll links one at a time or in
 * batches, opens an employee's record, prints custom and conference payroll reports, and saves
 * user settings when the form closes. For remittances, BtnImpRemesClick lists remittances by
 * generation period and, for the chosen row, runs impRemessa or changes the control unit or
 * subtitle. For recalculation, BtnAtuaFuncClick picks the links to process: a selection saved in
 * memory, every row of the filtered grid, or the current row. It moves listFunc onto each link and
 * calls clicBtnAtual, which takes the atuaEvent, processNEW or Processar path. All these methods
 * read the shared folha object, the current listFunc row and the FOrdConfer/FOrdFechFol ordering
 * settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Componentes.SYRELIN.Bases;

namespace Folha.forms
{
	public partial class frmFolha : frmPadrao
	{
		/// <summary>
		/// Prints the summary of one remittance. It resolves the control unit, reads the payroll
		/// title, builds the three report title lines (asking the user for a title if needed) and
		/// passes the detail SQL to RelFecham.impRelBco.
		/// </summary>
		private void impRemessa(string codUC, string descUC, Remessa remessa)
		{
			string cnpjEmpr = classes.Empresa.Cnpj;
			string nomeEmpr = classes.Empresa.Nome;
			
			// An empty unit code gets a notice and a lookup. If the lookup returns no key, codUC
			// stays empty and is passed on as empty.
			if (codUC.Equals("")) {
				Funcao.msgInfoSimpl("A Unidade para impressão está vazia. Deverá ser informada a Unidade de Controle que constará no Título."); 
				UnidControl unidC = new UnidControl();
				unidC.Consultar("");
				if (!Funcao.chavNula(unidC))
					codUC = unidC.Chave.Value.ToString();
				unidC = null;
			}
			// Called after the lookup, so it receives the chosen unit code rather than the
			// original empty one.
			this.setNewCNPJEmpr(codUC);

			string titRemessa = "", whereRemessa, stSqlTit;
			// Filters summaries by the current payroll, agreement and batch. Each value has its
			// single quotes doubled so it stays inside its SQL literal.
			whereRemessa = "RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString().Replace("'", "''") + "' and RF.CONVE_BANCO = '" + remessa.Convenio.Value.ToString().Replace("'", "''") + "' and RF.REMES_SERVI = '" + remessa.Remes.Value.ToString().Replace("'", "''") + "'";
			// When the remittance is not flagged "1" (multi-bank), the bank code is also required,
			// padded to three digits, so "1" becomes "001".
			if (!remessa.EhMultBco.Value.ToString().Equals("1"))
				whereRemessa = "RF.BANCO_SERVI = '" + remessa.ChavBco.Value.ToString().PadLeft(3, '0').Replace("'", "''") + "' and " + whereRemessa;
			// Only the first distinct title row is used. With no rows, or an empty value,
			// titRemessa stays "".
			stSqlTit = "select distinct(F.TITUL_FOLHA) from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where " + whereRemessa;
			System.Data.DataSet dSRemess = classes.infoBD.ObjConexao.getDataSet(stSqlTit, ref classes.infoBD.Conn);
			if (dSRemess.Tables[0].Rows.Count > 0)
				if (!dSRemess.Tables[0].Rows[0][0].ToString().Equals(""))
					titRemessa = dSRemess.Tables[0].Rows[0][0].ToString();
			dSRemess.Dispose();
			dSRemess = null;

			// Uses the same filter as the title query. Ordering by employee name and then link
			// keeps each person's event lines together in the report.
			string stSql = "select RF.CODIG_RESUM, RF.CODIG_VINCU, RF.EMPRE_SERVI, SEC.DESCR_SECRE, S.NOMES_SERVI, S.CPF_SERVI, RF.AGENC_SERVI, RF.CONTA_SERVI, IT.CODIG_EVENT, IT.TIPO_EVENT, IT.QUANT_EVENT, IT.VALOR_EVENT, TP.DESCR_TIPEV, TP.APLIC_PREVI, TP.EVVIN_TIPEV, F.TIPO_FOLHA, RF.TPPRE_RESUM, RF.APOSE_ESPEC, TP.APLIC_IPMA, F.SUBTP_FOLHA from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE where " + whereRemessa + " order by S.NOMES_SERVI, RF.CODIG_VINCU";
			classes.RPMReport syreLinReport = new classes.RPMReport("", false);
			syreLinReport.OrdConfer = FOrdConfer;
			syreLinReport.OrdFechFol = FOrdFechFol;
			// Stored subtitle TitAuxil overrides the "Unidade:" default.
			string tituloRel = "Unidade: "+descUC;
			if (!remessa.TitAuxil.Value.ToString().Equals(""))
				tituloRel = remessa.TitAuxil.Value.ToString();
			// When the grid is filtered or no unit description came in, the user is asked for a
			// title, prefilled with the subtitle or "RELATORIO PERSONALIZADO". A non-empty answer
			// that differs from the stored subtitle, ignoring surrounding spaces, is saved with
			// alterar.
			if (this.taFiltrado() || descUC.Equals("")) {
				tituloRel = "RELATORIO PERSONALIZADO";
				if (!remessa.TitAuxil.Value.ToString().Equals(""))
					tituloRel = remessa.TitAuxil.Value.ToString();
				tituloRel = classes.utils.inputQuery("Informe um título para o resumo da remessa:", tituloRel, false);
				if (!tituloRel.Equals("")) {
					if (!remessa.TitAuxil.Value.ToString().Trim().Equals(tituloRel.Trim())) {
						remessa.TitAuxil.Value = tituloRel;
						remessa.alterar();
					}
				}
			}
			// Loaded by the remittance's bank key only so its name can go into the title line.
			Banco banco = new Banco();
			banco.Chave.Value = remessa.ChavBco.Value;
			banco.setVlrObjChave();
			// Right-aligns the bank/agreement/batch text into the columns left after the title,
			// about 79 in all. A 30-char title pads the bank part to 49 chars. If the title
			// already reaches 79, the width is held at zero and the bank part is not padded.
			tituloRel += ("Banco: "+remessa.ChavBco.Value.ToString().PadLeft(3, '0')+"-"+banco.Nome.Value.ToString()+
			 " Cv/Rm: "+remessa.Convenio.Value.ToString()+"/"+remessa.Remes.Value.ToString()).PadLeft(Math.Max(0, 79-tituloRel.Length), ' ');
			DateTime execGer, execCred;
			// A text that fails to parse leaves DateTime.MinValue, which prints as 01/01/0001.
			DateTime.TryParse(remessa.DatGerac.Value.ToString(), out execGer); DateTime.TryParse(remessa.DatCred.Value.ToString(), out execCred);
			// Title lines in order: payroll title, unit/bank line, generation and credit dates.
			syreLinReport.LinTitulo = new string[] {titRemessa, tituloRel, "Geracao: "+execGer.ToString("dd/MM/yyyy")+"                 Credito: "+execCred.ToString("dd/MM/yyyy")};
			classes.RelFecham relFecham = new classes.RelFecham(syreLinReport, folha.Compet.Value.ToString(), comum.Funcoes.StrToInt(folha.Chave.Value.ToString()));
			// Generating the file stays disabled after a reprint.
			if (btnGerarArq.Enabled) { btnGerarArq.Enabled = false; }
			banco = null;
			// The last argument is true only when the payroll type is "3".
			relFecham.impRelBco(stSql, remessa, folha.Tipo.Value.ToString().Equals("3"));
			relFecham = null; syreLinReport = null;
		}
		/// <summary>
		/// Lists remittances generated in a period the user enters and acts on the one picked. The
		/// period defaults to the date held in folha.ExecBco, and a Data1 of MinValue is treated as
		/// cancel.
		/// </summary>
		void BtnImpRemesClick(object sender, EventArgs e)
		{
			DateTime refPer = Funcao.getData(this.folha.ExecBco);
			classes.Periodo periodo = classes.utils.getPeriod("Informe o período da Geração da Remessa:", refPer, refPer);
			if (periodo.Data1 == DateTime.MinValue) { return; }
			// The left join keeps remittances that have no control unit. Their CODIG_CONTR is
			// empty, which makes impRemessa ask for a unit.
			string stSql = "select UC.CODIG_CONTR, UC.DESCR_CONTR, RM.BANCO_REMES, RM.CONVE_REMES, RM.REMES_REMES, RM.GERAC_REMES, RM.CREDI_REMES from REMESSA RM left join UNID_CONTROLE UC on RM.UNCON_REMES = UC.CODIG_CONTR where RM.GERAC_REMES between '"+this.folha.ExecBco.getFormDatSQL(periodo.Data1)+"' and '"+this.folha.ExecBco.getFormDatSQL(periodo.Data2)+"'";
			// The unit filter applies only when the checkbox is ticked and the typed code converts
			// to a number above zero.
			if (this.chbxApenUC.Checked && comum.Funcoes.StrToInt(this.edtCodUC.Text) > 0)
				stSql += " and RM.UNCON_REMES = '"+this.edtCodUC.Text.Replace("'", "''")+"'";
			// Newest generation first.
			stSql += " order by RM.GERAC_REMES desc";
			System.Data.DataSet ds4Rem = classes.infoBD.ObjConexao.getDataSet(stSql, ref classes.infoBD.Conn);
			frmConsSimples frmC = new frmConsSimples(null, this.Name, "");
			frmC.listaCons.DataSource = ds4Rem.Tables[0];
			// Agreement is hidden from view but is still read from the chosen row when the key is
			// built.
			frmC.listaCons.Columns["CONVE_REMES"].Visible = false;
			frmC.listaCons.Columns["DESCR_CONTR"].HeaderText = "U.CONTROLE";
			frmC.listaCons.Columns["DESCR_CONTR"].Width = 120;
			frmC.listaCons.Columns["BANCO_REMES"].HeaderText = "BANCO";
			frmC.listaCons.Columns["BANCO_REMES"].Width = 50;
			frmC.listaCons.Columns["REMES_REMES"].HeaderText = "REMESSA";
			frmC.listaCons.Columns["REMES_REMES"].Width = 70;
			frmC.listaCons.Columns["GERAC_REMES"].HeaderText = "GERAÇÃO";
			frmC.listaCons.Columns["GERAC_REMES"].Width = 70;
			frmC.listaCons.Columns["CREDI_REMES"].HeaderText = "CRÉDITO";
			frmC.listaCons.Columns["CREDI_REMES"].Width = 70;
			if (frmC.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				// The remittance key comes from the bank, agreement and batch cells of the
				// selected row. The department code comes from the form.
				Remessa remessa = new Remessa();
				remessa.ChavBco.Value = frmC.listaCons.CurrentRow.Cells["BANCO_REMES"].Value.ToString();
				remessa.Convenio.Value = frmC.listaCons.CurrentRow.Cells["CONVE_REMES"].Value.ToString();
				remessa.Remes.Value = frmC.listaCons.CurrentRow.Cells["REMES_REMES"].Value.ToString();
				remessa.setVlrObjChave();
				remessa.CodSecret = edtCodSecret.Text;
				frmOpcoes3 frmGA = new frmOpcoes3();
				frmGA.rbOpcao_1.Text = "Reimprimir a remessa informada";
				frmGA.rbOpcao_2.Text = "Modificar a Unidade de Controle";
				frmGA.rbOpcao_3.Text = "Alterar o sub-título da remessa";
				// Only the checked option runs; cancelling this dialog changes nothing.
				if (frmGA.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
					if (frmGA.rbOpcao_1.Checked) {
						impRemessa(frmC.listaCons.CurrentRow.Cells["CODIG_CONTR"].Value.ToString(), frmC.listaCons.CurrentRow.Cells["DESCR_CONTR"].Value.ToString(), remessa);
					} else if (frmGA.rbOpcao_2.Checked) {
						// The control unit changes and is saved only when the lookup returns a
						// key.
						UnidControl unidC = new UnidControl();
						unidC.Consultar("");
						if (!Funcao.chavNula(unidC)) {
							remessa.UnidCont.Value = unidC.Chave.Value;
							remessa.alterar();
						}
						unidC = null;
					} else if (frmGA.rbOpcao_3.Checked) {
						// Same rule as the title prompt in impRemessa: empty or unchanged answers
						// are not saved.
						string novoSubTit = remessa.TitAuxil.Value.ToString();
						novoSubTit = classes.utils.inputQuery("Informe o novo sub-título para a remessa:", novoSubTit, false);
						if (!novoSubTit.Equals("")) {
							if (!remessa.TitAuxil.Value.ToString().Trim().Equals(novoSubTit.Trim())) {
								remessa.TitAuxil.Value = novoSubTit;
								remessa.alterar();
							}
						}
					}
				}
				frmGA.Dispose();
				remessa = null;
			}
			frmC.Dispose();
			ds4Rem = null;
			periodo = null;
		}
		/// <summary>
		/// Toggling the option reloads the payroll list.
		/// </summary>
		void ChBxExibRescClick(object sender, EventArgs e)
		{
			this.carrListFolha();
		}
		
		/// <summary>
		/// Loads a link's fixed events with their event type columns and any linked formula, then
		/// has EventFixo update them. The left join keeps events whose type has no formula. The
		/// result replaces tblCEvtFx only when the caller passed a non-null table; a null reference
		/// stays null.
		/// </summary>
		public static void atuaEvtFixo(ServiVincul sv, string compt, ref System.Data.DataTable tblCEvtFx, bool soConsult)
		{
			EventFixo evtFixo = new EventFixo(sv, compt);
			// Sorted by event kind descending, then event code.
			string stSql = "select EV.CODIG_VINCU, EV.CODIG_EVENT, TP.*, EV.QUANT_EVENT, EV.VALOR_EVENT, EV.ATIVO_EVENT, SYRELIN.FORMU_RPMEV from EVEN_FIXO EV join TIPO_EVENTO TP on EV.CODIG_EVENT = TP.CODIG_TIPEV left join RPM_EVENTO SYRELIN on TP.EVVIN_TIPEV = SYRELIN.CODIG_RPMEV where EV.CODIG_VINCU = '"+sv.CodVincul.Value.ToString().Replace("'", "''")+"' order by TP.TIPO_TIPEV desc, EV.CODIG_EVENT";
			System.Data.DataSet dSCEvtF = classes.infoBD.ObjConexao.getDataSet(stSql, ref classes.infoBD.Conn);
			evtFixo.TblComEvt = dSCEvtF.Tables[0];
			evtFixo.Atualiza(true, true);
			if (tblCEvtFx != null)
				tblCEvtFx = evtFixo.TblComEvt;
			evtFixo = null;
			dSCEvtF.Dispose();
			dSCEvtF = null;
		}
		/// <summary>
		/// Recalculates one link. When sv has no key, it is built from the current listFunc row.
		/// lblLivre turns red while working and green at the end, and DoEvents lets each colour
		/// repaint at once.
		/// </summary>
		void clicBtnAtual(ServiVincul sv)
		{
			lblLivre.ForeColor = System.Drawing.Color.Red; Application.DoEvents();
			bool eZ = false;
			if (Funcao.chavNula(sv)) {
				sv = new ServiVincul();
				sv.CodVincul.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
				sv.setVlrObjChave();
				eZ = true;
			}
			// For payrolls not of type "3" and with FEhProcessN false, two cases only refresh
			// events through atuaEvent and return early: the empty-payroll flag is "1", or the
			// contract end formatted as month plus four-digit year equals the competence.
			if (!folha.Tipo.Value.ToString().Equals("3") && !FEhProcessN)
			if (folha.FolVazia.Value.ToString().Equals("1") || comum.Funcoes.StrToDate(sv.FimContr.Value.ToString()).ToString("MMyyyy").Equals(folha.Compet.Value.ToString())) {
				listFunc.Focus();
				this.atuaEvent(listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString(), listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString(), true, this.folha);
				return;
			}
			bool eZz = false;
			if (!(Funcao.chavNula(sv))) {
				// When the summary is cleared for the newer processing, processNEW runs and eZz
				// later skips ajustMultVincIndiv.
				if (taLiberProcNew(comum.Funcoes.StrToInt(listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString())))
				{
					eZz = true;
					string sWar = "";
					processNEW(folha, sv, 0, false, ref sWar, false, false);
				} else {
					
					// Otherwise the older path runs: the variable table is reset and fixed events
					// are refreshed unless the subtype is "3". The summary is loaded from the
					// current row, vacation data is fetched for type "4", and folha.Processar
					// recalculates.
					sv.iniciaTblVar();
					DataTable cEv = null;
					if (!folha.SubTipo.Value.ToString().Equals("3")) atuaEvtFixo(sv, folha.Compet.Value.ToString(), ref cEv, false);
					ResumoFolha resumoF = new ResumoFolha();
					resumoF.Chave.Value = listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString();
					resumoF.setVlrObjChave();
					Ferias feriasF= null;
					if (folha.Tipo.Value.ToString().Equals("4")) {
						feriasF = new Ferias();
						feriasF = feriasF.getFerByResum(comum.Funcoes.StrToInt(resumoF.Chave.Value.ToString()));
					}
					folha.Processar(sv, resumoF, null, feriasF, null, true);
					resumoF = null; feriasF = null;
				}
			} carrListEvtos(true, "-1");
			// The employee is loaded by link code to get the registration number used by the steps
			// below.
			Servidor plan = new Servidor();
			plan = plan.getServidor(sv.CodVincul.Value.ToString());
			if (!eZz)
				this.ajustMultVincIndiv(plan.Matricula.Value.ToString());
			// Runs only for one fixed company registration number.
			if (classes.Empresa.Cnpj.Equals("05105283000150"))
				this.atuaEvtDest(plan.Matricula.Value.ToString());
			if ((eZ)) sv = null;
			plan = null;
			lblLivre.ForeColor = System.Drawing.Color.Green; Application.DoEvents();
		}
		/// <summary>
		/// Runs a recalculation on confirmation. It refuses the summary that is in the processing
		/// queue, and clears temporary processing data before and after. It then chooses between a
		/// selection saved in memory, every row of a filtered grid, or the current row.
		/// </summary>
		void BtnAtuaFuncClick(object sender, EventArgs e)
		{
			if ((listFunc.CurrentRow == null)) return;
			if (!((btnAtuaFunc.Enabled))) return;
			if (listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString().Equals(this.FRfnaFila)) {
				Funcao.msgErroSimpl("Esse servidor está em atualização, aguarde o processamento!");
				return;
			}
			this.limpTempProcFol();
			int nForm = 0;
			// A saved selection is looked up under the getTitMatrChec title; an empty string means
			// none.
			string stXmlMemor = classes.infoBD.frmPrin.getXMLMemor(getTitMatrChec(), ref nForm);
			this.folha.setTblOutVinc();
			if (!stXmlMemor.Equals("")) {
				if (MessageBox.Show("Existe uma seleção salva na memória. Deseja utilizá-la para essa atualização?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
					System.Data.DataSet sdDoXML = comum.Funcoes.getDsXML(stXmlMemor);
					frmExibFuncFil frmEF = new frmExibFuncFil("", "", true, true);
					if (frmEF.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
						classes.utils.inicParada("Aguarde, atualizando dados da memória");
						// Each saved link is located in the grid, and only recalculated if the
						// current row really moved to it, so links absent from the grid are
						// skipped. cancParada is checked every pass, letting the user stop the
						// loop.
						foreach (System.Data.DataRow row in sdDoXML.Tables[0].Rows) {
							if (classes.utils.cancParada(sdDoXML.Tables[0].Rows.Count, true)) { break; }
							// The other-links table is reset before each link so data from the
							// previous link is not reused.
							this.folha.setTblOutVinc();
							this.posFunc(row["CODIG_VINCU"].ToString());
							listEvent.Focus();
							if (listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString().Equals(row["CODIG_VINCU"].ToString())) {
								ServiVincul objServi;
								objServi = new ServiVincul();
								objServi.CodVincul.Value = row["CODIG_VINCU"].ToString();
								objServi.setVlrObjChave();
								clicBtnAtual(objServi);
								objServi = null;
							}
						}
						classes.utils.finalParada();
					}
					frmEF.Dispose(); sdDoXML.Dispose();
				}
			} else if (this.taFiltrado()) {
				// Processing only the selected employee is preselected.
				frmOpcoes frmGA = new frmOpcoes();
				frmGA.rbOpcao_1.Text = "Atualizar todos os funcinários do filtro";
				frmGA.rbOpcao_2.Text = "Atualizar apenas o funcionario selecionado";
				frmGA.rbOpcao_2.Checked = true;
				if (frmGA.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
					if (frmGA.rbOpcao_1.Checked) {
						classes.utils.inicParada("Aguarde, atualizando dados do filtro");
						System.Data.DataTable tblDGV = classes.utils.getTblDGV(this.listFunc);
						// Iterates the rows returned by getTblDGV, repositioning listFunc on each
						// before recalculating.
						foreach (System.Data.DataRow row in tblDGV.Rows) {
							if (classes.utils.cancParada(tblDGV.Rows.Count, true)) { break; }
							this.folha.setTblOutVinc();
							this.posFunc(row["CODIG_VINCU"].ToString());
							listEvent.Focus();
							if (listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString().Equals(row["CODIG_VINCU"].ToString())) {
								ServiVincul objServi;
								objServi = new ServiVincul();
								objServi.CodVincul.Value = row["CODIG_VINCU"].ToString();
								objServi.setVlrObjChave();
								clicBtnAtual(objServi);
								objServi = null;
							}
						}
						tblDGV.Dispose();
						classes.utils.finalParada();
					} else {
						// Payrolls not flagged complementary ("1") get the full recalculation.
						// Complementary ones only refresh events, and only when rows exist and
						// auto-update is checked.
						if (!folha.EhCompl.Value.ToString().Equals("1")) {
							clicBtnAtual(null);
						} else if (this.listFunc.Rows.Count > 0 && this.chBxAtAut.Checked) {
							this.atuaEvent(listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString(), listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString(), true, this.folha);
						}
					}
				}
			} else if (MessageBox.Show("Confirma a Atualização do Servidor?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				// Same rule as the single-employee branch, except a complementary payroll of type
				// "1" with empty flag "2" also gets the full recalculation.
				bool soAtuaEvt = !(folha.EhCompl.Value.ToString().Equals("1"));
				if (!soAtuaEvt)
					if (folha.Tipo.Value.ToString().Equals("1") && this.folha.FolVazia.Value.ToString().Equals("2"))
						soAtuaEvt = true;
				if (soAtuaEvt) {
					clicBtnAtual(null);
				} else if (this.listFunc.Rows.Count > 0 && this.chBxAtAut.Checked) {
					this.atuaEvent(listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString(), listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString(), true, this.folha);
				}
			}
			// These two memory entries are cleared on every path, including when the user cancels.
			classes.infoBD.frmPrin.addXMLMemor(Folha.getTitMemSVVarVinc(), "");
			classes.infoBD.frmPrin.addXMLMemor(Folha.getNomVarSVDest(), "");
			this.limpTempProcFol();
		}
		
		/// <summary>
		/// Opens the employee record modally at a fixed screen position and disposes it once
		/// closed.
		/// </summary>
		public static void abreCadServidor(string matricula, int codFolha, string tpCons)
		{
			frmServi frmServidor = new frmServi(matricula, codFolha, tpCons);
			frmServidor.Location = new System.Drawing.Point(0, 74);
			frmServidor.ShowDialog();
			frmServidor.Dispose();
		}
		void BtnDadCadClick(object sender, EventArgs e)
		{
			if (!(btnDadCad.Enabled)) return;
			abreCadServidor(listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString(), comum.Funcoes.StrToInt(this.folha.Chave.Value.ToString()), "EF");
			// Marks the screen as changed and reloads events, since the record may have been
			// edited.
			this.FMudTela1 = true;
			this.carrListEvtos(true, "-1");
		}
		void ListFuncDoubleClick(object sender, EventArgs e)
		{
			// Double-click behaves like the manual link button, but only while that button is
			// visible.
			if (this.btnManVinc.Visible)
				this.BtnManVincClick(null, null);
		}
		/// <summary>
		/// Prints the custom payroll report for the summaries selected by getWherResPers, after a
		/// block check, a preview question and an ordering choice.
		/// </summary>
		void BtnImpPersonClick(object sender, EventArgs e)
		{
			if (frmPrincipal.FBloqFech) {
				Funcao.msgErroSimpl("Sistema bloqueado para esse tipo de impressao! Favor entrar com contato com a SYRELINSoluções");
				return;
			}
			DialogResult dlgResult = MessageBox.Show("Deseja visualizar a impressão?", "SYRELIN Soluções", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dlgResult == DialogResult.Cancel) return;
			if (!this.edtCodUC.Text.Equals("")) ajustOrdFolha(this.edtCodUC.Text);
			// Answering "No" to "view?" gives visual = true, and "Yes" gives false. The meaning
			// depends on the RPMReport constructor.
			bool visual = (dlgResult == DialogResult.No);
			frmOrdem frmO = new frmOrdem();
			if ((frmO.ShowDialog() == System.Windows.Forms.DialogResult.OK)) {
				classes.RPMReport syreLinReport = new classes.RPMReport("", visual);
				syreLinReport.OrdConfer = FOrdConfer;
				syreLinReport.OrdFechFol = FOrdFechFol;
				listDetalhes.Focus(); string unidCover = ""; int totQuadUC = 0;
				// Counts units ticked in the OPC column. Empty cells are skipped before the bool
				// cast. Two or more ticked units (for example, 2) give the "Personalizada" cover.
				if (rbDet_UC.Checked)
					for (int i = 0; i < this.listDetalhes.RowCount; i++) {
						if (!this.listDetalhes.Rows[i].Cells["OPC"].Value.ToString().Equals(""))
							if ((bool)listDetalhes.Rows[i].Cells["OPC"].Value)
								totQuadUC++;
					}
				if (totQuadUC > 1) 
					unidCover = "Unidade: Personalizada";
				else
					unidCover = "Unidade: "+edtDescUC.Text;
				syreLinReport.LinTitulo = new string[] {this.folha.Titulo.Value.ToString(), unidCover, ""};
				classes.RelFecham relFecham = new classes.RelFecham(syreLinReport, folha.Compet.Value.ToString(), comum.Funcoes.StrToInt(folha.Chave.Value.ToString()));
				// An empty filter prints nothing.
				string wherResPes = getWherResPers(false);
				string ordenFolh = "S.NOMES_SERVI, SV.CODIG_VINCU, IT.TIPO_EVENT desc, IT.CODIG_EVENT";
				// Conference order also switches OrdFechFol to the conference setting and adds
				// event sorting. Closing order uses getOrdByFolha. The default sorts by name, link
				// and event.
				if (frmO.rbOrd_Conf.Checked) {
					syreLinReport.OrdFechFol = FOrdConfer;
					ordenFolh = getOrdByConfer()+", IT.TIPO_EVENT desc, IT.CODIG_EVENT";
				} else if (frmO.rbOrd_Fech.Checked)
					ordenFolh = getOrdByFolha();
				if (!wherResPes.Equals(""))
					relFecham.impFolha(getSqlFolha()+" where "+wherResPes+" order by "+ordenFolh, false, false, false, folha.Tipo.Value.ToString().Equals("3"), rbFolCPF_Sim.Checked);
				relFecham = null; syreLinReport = null;
			}
			frmO.Dispose();
		}
		void RbImp_MatrClick(object sender, EventArgs e)
		{
			// Saves print type "1" when the sender is rbImp_Matr and "2" for any other sender.
			if ((((RadioButton)sender).Name.Equals("rbImp_Matr")))
				global::Folha.classes.utils.setVlrConfig(Application.StartupPath, "TpImpres", "1", false);
			else
				global::Folha.classes.utils.setVlrConfig(Application.StartupPath, "TpImpres", "2", false);
		}
		/// <summary>
		/// On close, saves unit, grouping and checkbox settings as "1" or "2" flags, plus the last
		/// payroll and year. It offers to remove a saved filter, drops two stored variables, stops
		/// the timer and ends newer processing.
		/// </summary>
		void FrmFolhaFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			this.limpTempProcFol();
			classes.utils.setVlrConfig(Application.StartupPath, "UnContr", this.edtCodUC.Text, false);
			if (rbDet_Setor.Checked)
				classes.utils.setVlrConfig(Application.StartupPath, "PorSetor", "1", false);
			else
				classes.utils.setVlrConfig(Application.StartupPath, "PorSetor", "2", false);
			classes.utils.setCfgPess("UltFolha", this.folha.Chave.Value.ToString());
			if (this.chBxUtFilPagIn.Checked)
				classes.utils.setCfgPess("MantConfIni", "1");
			else
				classes.utils.setCfgPess("MantConfIni", "2");
			if (this.ChBxBuscCadast.Checked)
				classes.utils.setCfgExtra("CHBXBUSCCTAAD", -1, "1");
			else
				classes.utils.setCfgExtra("CHBXBUSCCTAAD", -1, "2");
			if (this.rbComHE_Sim.Checked)
				classes.utils.setCfgExtra("FOL_HREX", -1, "1");
			else
				classes.utils.setCfgExtra("FOL_HREX", -1, "2");
			if (this.rbFolCPF_Sim.Checked)
				classes.utils.setCfgExtra("FOL_CPFPSP", -1, "1");
			else
				classes.utils.setCfgExtra("FOL_CPFPSP", -1, "2");
			if (this.ChBxExbSitFcGuia.Checked)
				classes.utils.setCfgExtra("EXB_SITFC_GUIA", -1, "1");
			else
				classes.utils.setCfgExtra("EXB_SITFC_GUIA", -1, "2");
			classes.utils.setCfgPess("UltExerc", this.edtExercicio.Value.ToString());
			// The getTitMatrFora memory entry is always cleared; only the getTitMatrChec one
			// depends on the answer.
			classes.infoBD.frmPrin.addXMLMemor(getTitMatrFora(), "");
			int nForm = 0;
			string stXmlMemor = classes.infoBD.frmPrin.getXMLMemor(getTitMatrChec(), ref nForm);
			if (!stXmlMemor.Equals(""))
				if (MessageBox.Show("Existe um filtro salvo na memória. Deseja removê-lo?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					classes.infoBD.frmPrin.addXMLMemor(getTitMatrChec(), "");
			classes.infoBD.frmPrin.remVlrVar("DTULTREAJ");
			classes.infoBD.frmPrin.remVlrVar("margCt");
			if (this.timer1.Enabled) this.timer1.Enabled = false; 
			finalProcNew();
		}
		void ListEventCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			// btnEnvFixo is enabled only when ehPadrNoFixo returns false for the event's linked
			// type. Rows with an empty event code leave the button as it was.
			if (listEvent.Rows.Count > 0)
				if (!listEvent.CurrentRow.Cells["CODIG_EVENT"].Value.ToString().Equals(""))
					this.btnEnvFixo.Enabled = !ehPadrNoFixo(comum.Funcoes.StrToInt(listEvent.CurrentRow.Cells["EVVIN_TIPEV"].Value.ToString()));
		}
		/// <summary>
		/// Prints the conference report for active links chosen in the filter dialog, limited to
		/// the current payroll and sorted in conference order.
		/// </summary>
		void btnImpConf_Click(object sender, EventArgs e)
		{
			if (frmPrincipal.FBloqFech) {
				Funcao.msgErroSimpl("Sistema bloqueado para esse tipo de impressao! Favor entrar com contato com a SYRELINSoluções");
				return;
			}
			frmFiltVinc frmF = new frmFiltVinc(getSqlFolha(), " where SV.SITUA_SERVI = '1'", 0);
			if (frmF.ShowDialog() == DialogResult.OK) {
				if (!this.edtCodUC.Text.Equals("")) ajustOrdFolha(this.edtCodUC.Text);
				classes.RPMReport syreLinReport = new classes.RPMReport("", false);
				syreLinReport.OrdConfer = FOrdConfer;
				syreLinReport.OrdFechFol = FOrdFechFol;
				string unidCover = "Unidade: "+edtDescUC.Text;
				syreLinReport.LinTitulo = new string[] {this.folha.Titulo.Value.ToString(), unidCover, ""};
				classes.RelFecham relFecham = new classes.RelFecham(syreLinReport, folha.Compet.Value.ToString(), comum.Funcoes.StrToInt(folha.Chave.Value.ToString()));
				// Set after RelFecham is built and before printing, so the report uses the
				// conference order.
				syreLinReport.OrdFechFol = FOrdConfer;
				relFecham.impFolha(frmF.Sql+" and F.CODIG_FOLHA = '"+this.folha.Chave.Value.ToString().Replace("'", "''")+"' order by "+getOrdByConfer()+", IT.TIPO_EVENT desc, IT.CODIG_EVENT", false, true, false, folha.Tipo.Value.ToString().Equals("3"), rbFolCPF_Sim.Checked);
				relFecham = null; syreLinReport = null;
			} frmF.Dispose();
		}
		void edtExercicio_ValueChanged(object sender, System.EventArgs e)
		{
			// Reloads payrolls only when the year differs from ultExerc.
			if (!(comum.Funcoes.StrToInt(this.edtExercicio.Value.ToString()) == this.ultExerc))
				this.carrListFolha();
		}
	}
}
