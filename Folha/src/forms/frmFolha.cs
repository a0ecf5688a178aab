/*
 * Drives the payroll screen through four linked grids: the payrolls of an exercise (listFolhas),
 * the detail lines of the chosen payroll (listDetalhes), its employees (listFunc) and the items of
 * the current employee (listEvent). Loading runs as a chain. carrListFolha fires
 * ListFolhasCellEnter, which calls carrListDetal, which calls carrListFunc when the employee tab
 * is open; that fires ListFuncCellEnter, which calls carrListEvtos, which calls atuaEdits and
 * bloqDesbItem. While a grid is being rebound, the shared folha.State is set to dsBrowse so the
 * CellEnter handlers ignore the row moves, and it is then set back to dsLoad. An employee is
 * recalculated either by processNEW or by ItemFolha/Folha.Processar, and the grids are reloaded
 * afterwards. The Shown handler reads the configuration once, lists the payrolls and then
 * reprocesses summaries whose INSS base is negative.
 */
using System;
using System.Data;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
namespace Folha.forms
{
	public partial class frmFolha : frmPadrao
	{
		
		// metodo chamado ao clicar em uma serie de objetos, estes que iram informar que os campos tem que ser limpados, caso contrario resulta em duplicidade de itens
		public void carrListEvtos(bool doBD, string codResum)
		{
			// The fixed-event send button is switched off every time the items are loaded.
			this.btnEnvFixo.Enabled = false;
			// ListFolhasCellEnter, ListDetalhesCellEnter and ListFuncCellEnter all skip their work
			// while State is dsBrowse, so rebinding listEvent below cannot start a nested reload;
			// the state is set back at the end of this method.
			this.folha.State = Tipos.State.dsBrowse;
			// The wait cursor is only used when there is no threaded update queue; with a queue
			// the cursor is left as it is, and the reset at the end follows the same test.
			if (this.tblAtuaEvt == null) {
				this.Cursor = Cursors.WaitCursor;
			}
			string sql;
			bool atuaLiq = false;
			// The code "-1" means "use the current row of listFunc"; any other code is queried as
			// given and the pending box is cleared. With an empty listFunc, "-1" stays as the
			// code, so the query looks for CODIG_RESUM = '-1'.
			if ((this.listFunc.Rows.Count > 0) && codResum.Equals("-1")) {
				// se codRessum for = -1 entao procura valores em listFunc
				codResum = this.listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString();
				// Only PENDE_SERVI "1" ticks the pending-confirmation box.
				this.cbFuncPendConf.Checked = this.listFunc.CurrentRow.Cells["PENDE_SERVI"].Value.ToString().Equals("1");
				// atuaLiq is true only on the current-row path, and only then is the FIXO column
				// built below.
				atuaLiq = true;
			} else {
				this.cbFuncPendConf.Checked = false;
			}
			if (this.tblAtuaEvt == null) {
				// Focus goes back to the employee list only outside threaded mode.
				this.listFunc.Focus();
			}
			// With doBD false, the items already held in dsItemRes are only shown again, so an
			// earlier load with doBD true must have filled it.
			if (doBD) {
				// traz a query buscando ITENS_RESUMO, iram juntar RESUMO_FOLHA, tipo evento
				sql = "select IT.*, RF.CODIG_VINCU, TP.*, RPM.FORMU_RPMEV from " + "ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join " + "TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RPM_EVENTO RPM on " + "TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where IT.CODIG_RESUM = '" + codResum.Replace("'", "''") + "' " + "order by IT.TIPO_EVENT desc, IT.CODIG_EVENT";
				// dsItemRes is replaced by the new result and becomes the item source used by
				// atuaEdits, atuaEvent and BtnExcFuncClick.
				this.dsItemRes = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
				if (atuaLiq) {
					// add a query num evento fixo
					sql = "select EV.CODIG_EVENT from EVEN_FIXO EV where EV.CODIG_VINCU = '" + this.listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString().Replace("'", "''") + "'";
					// Each row of dsFixo is one fixed event code, and the FIXO marking below is
					// matched against these codes.
					System.Data.DataSet dsFixo = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
					// FIXO is a text column added only on this path; that is why its visibility is
					// checked with columExist further down.
					this.dsItemRes.Tables[0].Columns.Add("FIXO");
					// adiciona uma coluna em dsItemRes chamada FIXO
					foreach (System.Data.DataRow row in this.dsItemRes.Tables[0].Rows) {
						// faz um laco e vai lendo uma tupla por rodada 
						DataRow rowFixo = utils.getLinhaTBL(dsFixo.Tables[0], "CODIG_EVENT", row["CODIG_EVENT"].ToString());
						// An item is marked "X" when its event code is among the registration's
						// fixed events, or when its linked type EVVIN_TIPEV is "10". For example,
						// event 120 listed in EVEN_FIXO is marked; an event not listed but with
						// EVVIN_TIPEV 10 is marked too; every other item stays empty.
						if (rowFixo != null || row["EVVIN_TIPEV"].ToString().Equals("10")) {
							row["FIXO"] = "X";
						}
					}
					// The fixed-event set is only needed for this marking, so it is released right
					// after.
					dsFixo.Dispose();
					dsFixo = null;
				}
			}
			// Binding regenerates every column from the query (IT.*, TP.* and more), so all of
			// them are hidden first and only the chosen ones are shown again.
			listEvent.DataSource = dsItemRes.Tables[0];
			for (int i = 0; i < listEvent.Columns.Count; i = i + 1) {
				// esconde todas as colunas da lista
				listEvent.Columns[i].Visible = false;
			}
			// FIXO exists only when the items were read for the current row of listFunc.
			if (comum.Funcoes.columExist(this.dsItemRes.Tables[0], "FIXO")) {
				// configura o mostrador de tabela
				listEvent.Columns["FIXO"].Visible = true;
				listEvent.Columns["FIXO"].HeaderText = "Fx";
				listEvent.Columns["FIXO"].Width = 25;
			}
			listEvent.Columns["CODIG_EVENT"].Visible = true;
			listEvent.Columns["CODIG_EVENT"].HeaderText = "COD";
			listEvent.Columns["CODIG_EVENT"].Width = 50;
			listEvent.Columns["TIPO_EVENT"].Visible = true;
			listEvent.Columns["TIPO_EVENT"].HeaderText = "TP";
			listEvent.Columns["TIPO_EVENT"].Width = 25;
			// DisplayIndex sets the on-screen order independently of the column order in the
			// table: type at position 2, description at 3, quantity at 4.
			listEvent.Columns["TIPO_EVENT"].DisplayIndex = 2;
			listEvent.Columns["DESCR_TIPEV"].Visible = true;
			listEvent.Columns["DESCR_TIPEV"].DisplayIndex = 3;
			listEvent.Columns["DESCR_TIPEV"].HeaderText = "DESCRIÇÃO";
			listEvent.Columns["DESCR_TIPEV"].Width = 125;
			listEvent.Columns["QUANT_EVENT"].Visible = true;
			listEvent.Columns["QUANT_EVENT"].HeaderText = "REF";
			listEvent.Columns["QUANT_EVENT"].Width = 50;
			// Quantity and value use the "n" format, which groups thousands and shows two decimals
			// in the current culture.
			listEvent.Columns["QUANT_EVENT"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			listEvent.Columns["QUANT_EVENT"].DefaultCellStyle.Format = "n";
			listEvent.Columns["QUANT_EVENT"].DisplayIndex = 4;
			listEvent.Columns["VALOR_EVENT"].Visible = true;
			listEvent.Columns["VALOR_EVENT"].HeaderText = "VALOR";
			listEvent.Columns["VALOR_EVENT"].Width = 75;
			listEvent.Columns["VALOR_EVENT"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			listEvent.Columns["VALOR_EVENT"].DefaultCellStyle.Format = "n";
			listEvent.Show();
			GC.Collect(); // forca a coleta de lixo de memoria
			// Back in dsLoad, row changes in the grids are handled again by the CellEnter
			// handlers.
			this.folha.State = Tipos.State.dsLoad;
			// atuaEdits totals dsItemRes and reads the row count of listEvent, so it must run
			// after the binding above. The bloqDesbItem call that follows then overrides its
			// button states: items are locked when PENDE_SERVI is "2" or when btnIncFunc is
			// disabled.
			atuaEdits(); // funcao que atualiza os campos da folha como DAT_GERAC, DAT_CREDT, CODIG_BCO, AGENC_FOLHA, N_CONTA_FOLHA, OBS_PAGTO
			// caso existam funcionarios, bloqueia ou libera os itens conforme a pendencia de conferencia
			if (this.listFunc.Rows.Count > 0) {
				// entao, bloqueia os editais da tabela para o usuario
				bloqDesbItem(this.listFunc.CurrentRow.Cells["PENDE_SERVI"].Value.ToString().Equals("2") || !this.btnIncFunc.Enabled);
			}
			// Restores the cursor only in the case where it was changed at the start.
			if (this.tblAtuaEvt == null) {
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Handles the destination registrations of matricOrig. It reads the XML table kept in
		/// memory under Folha.getNomVarSVDest(), which has MATRI_ORIGE and MATRI_DESTI columns, and
		/// keeps only the rows of this origin. For each destination it finds the summary in the
		/// current payroll and hands the registration and the summary key to folha.procVincDest. An
		/// empty memory value means nothing is done.
		/// </summary>
		private void atuaEvtDest(string matricOrig)
		{
			// Prepares the payroll's destination-link table before any procVincDest call.
			this.folha.setTblVincDest();
			int qtd = 0;
			// The quantity returned by reference is not used afterwards; only the XML text
			// matters.
			string ret = infoBD.frmPrin.getXMLMemor(Folha.getNomVarSVDest(), ref qtd);
			if (!ret.Equals("")) {
				// var contendo valor
				ResumoFolha resFin;
				// The XML text is turned into a DataSet whose first table holds the
				// origin/destination pairs.
				DataSet ds = comum.Funcoes.getDsXML(ret);
				// mantem no dataset apenas as linhas da matricula de origem
				Folha.remFiltTbl("MATRI_ORIGE <> '" + matricOrig + "'", ds.Tables[0]);
				// Each remaining row names one destination registration of matricOrig.
				foreach (DataRow row in ds.Tables[0].Rows) {
					// percorre as matriculas de destino
					resFin = new ResumoFolha();
					// busca o resumo da matricula de destino
					resFin = resFin.getResumo(comum.Funcoes.StrToInt(this.folha.Chave.Value.ToString()), row["MATRI_DESTI"].ToString());
					// verifica se a chave do ResumoFolha eh nula
					if (!Funcao.chavNula(resFin)) {
						// Reached only when the destination has a summary in this payroll; a
						// destination without one is skipped.
						this.folha.procVincDest(row["MATRI_DESTI"].ToString(), comum.Funcoes.StrToInt(resFin.Chave.Value.ToString()));
					}
					// A fresh ResumoFolha is created for every destination so no key carries over
					// from the previous row.
					resFin = null;
				}
				ds.Dispose();
				ds = null;
			}
		}
		
		/// <summary>
		/// Recalculates one employee summary. A summary pending confirmation ("2") is left
		/// untouched. In threaded mode, with a list refresh asked for, it is queued by
		/// addRFFilaAtua instead. Otherwise it is processed now, either by processNEW when
		/// taLiberProcNew allows it, or by ItemFolha.Atualiza. lblLivre turns red while working and
		/// green when done.
		/// </summary>
		public void atuaEvent(string codVinc, string chavResum, bool carrLisEvt, Folha folAtiv)
		{
			// DoEvents lets the red label paint before the long work starts; in threaded mode the
			// label is not touched here.
			if (!FThreadAtt) {
				this.lblLivre.ForeColor = Color.Red;
				Application.DoEvents();
			}
			ResumoFolha rs = new ResumoFolha();
			// The summary is loaded by its key so its pending flag and payroll key can be read.
			rs.Chave.Value = chavResum;
			rs.setVlrObjChave();
			rs.ObjFolha = folAtiv;
			// A summary in state "2" is not recalculated and nothing is reloaded.
			if (rs.Pendente.Value.ToString().Equals("2")) {
				rs = null;
				return;
			}
			bool foiTratThread = false;
			if (this.FThreadAtt) {
				if (carrLisEvt) {
					// Queued work is done later by the timer, so the synchronous block and the
					// list reload below are both skipped.
					this.addRFFilaAtua(chavResum, codVinc);
					foiTratThread = true;
				}
			}
			if (!foiTratThread) {
				ServiVincul sv = new ServiVincul();
				sv.CodVincul.Value = codVinc;
				sv.setVlrObjChave();
				// When an eSocial remittance can be rectified (FTemESocEnv, set in
				// ListFolhasCellEnter), its returns are applied first. The competence "032024"
				// becomes "03/2024" through Insert(2, "/").
				if (this.FTemESocEnv) {
					frmRescisao.aplicRetESocial(sv, this.folha.Compet.Value.ToString().Insert(2, "/"), false);
				}
				string msgOut;
				// New-model processing: after processNEW, the destination registrations are
				// handled for one specific CNPJ, the items are reread from the database and the
				// method returns, so the rest of the old model never runs.
				if (this.taLiberProcNew(comum.Funcoes.StrToInt(chavResum))) {
					msgOut = "";
					processNEW(this.folha, sv, comum.Funcoes.StrToInt(chavResum), false, ref msgOut, false, false);
					if (Empresa.Cnpj.Equals("05105283000150")) {
						this.atuaEvtDest(codVinc);
					}
					// "-1" reloads the current row of listFunc, which is not necessarily the
					// summary chavResum that was just processed.
					this.carrListEvtos(true, "-1");
					this.lblLivre.ForeColor = Color.Green;
					sv = null;
					return;
				}
				// Whether the link is the principal one is read before iniciaTblVar prepares the
				// link's variable table.
				bool servVincPrinci = sv.EhVincPrinc.Value.ToString().Equals("1");
				sv.iniciaTblVar();
				ItemFolha iFol = new ItemFolha();
				iFol.ChavResumo.Value = chavResum;
				iFol.Vincul = sv;
				iFol.Matricula.Value = sv.CodVincul.Value;
				// Items already in memory are reused; without them, the payroll's items for this
				// summary are read through getTblITem.
				if (dsItemRes != null) {
					iFol.TblComEvt = this.dsItemRes.Tables[0];
				} else {
					iFol.TblComEvt = folAtiv.getTblITem(chavResum, "");
				}
				iFol.Compet = folAtiv.Compet.Value.ToString();
				// Only the first character of the payroll type is passed on.
				iFol.TpFolha = folAtiv.Tipo.Value.ToString()[0];
				// Subtype "3" is the receipt payroll, and only then are the items adjusted by
				// AjuTblEvtRec.
				iFol.FolRecibo = folAtiv.SubTipo.Value.ToString().Equals("3");
				if (iFol.FolRecibo) {
					// folha de recibo, ajusta a tabela de eventos
					folAtiv.AjuTblEvtRec(null, iFol.TblComEvt, chavResum);
				}
				// These flags are set before Atualiza(true, true) so the update runs as automatic
				// and complementary.
				iFol.AtAut = true;
				iFol.EhCompl = true;
				iFol.ResFolha = rs;
				iFol.Atualiza(true, true);
				// For a link that is not the principal one, the other links of the same person in
				// this payroll are processed by procOutVinc.
				if (!servVincPrinci) {
					frmServiVincul.procOutVinc(comum.Funcoes.StrToInt(sv.ChavServi.Value.ToString()), comum.Funcoes.StrToInt(rs.ChavFol.Value.ToString()), sv.CodVincul.Value.ToString(), false);
				}
				if (Empresa.Cnpj.Equals("05105283000150")) {
					this.atuaEvtDest(codVinc);
				}
				// The link variable TEM_VLLQ equal to "1" triggers a second Atualiza with false as
				// the second argument; a missing variable (null) or any other value skips it.
				string tem_vlrNomliq = sv.getVlrVar("TEM_VLLQ");
				if (tem_vlrNomliq != null) {
					if (tem_vlrNomliq.Equals("1")) {
						iFol.Atualiza(true, false);
					}
				}
				iFol = null;
				rs = null;
				sv = null;
			}
			// Only the old-model path gets here without returning, and only when the work was not
			// queued.
			if (carrLisEvt && !foiTratThread) {
				if (this.dsItemRes != null) {
					bool atEventos = false;
					// atEventos starts false, so it ends up true only when some item has
					// EVVIN_TIPEV "23". Then the items are reread from the database; otherwise the
					// grid is rebuilt from the items in memory.
					DataRow foto = utils.getLinhaTBL(this.dsItemRes.Tables[0], "EVVIN_TIPEV", "23");
					if (!atEventos) {
						atEventos = (foto != null);
					}
					foto = null;
					// atualiza a lista de eventos da folha
					this.carrListEvtos(atEventos, "-1");
				}
			}
			// Runs on the old-model path and on the queued path alike, leaving the label green.
			this.lblLivre.ForeColor = Color.Green;
			Application.DoEvents();
		}
		
		/// <summary>
		/// Handler of BefCliEnt (registered in FrmFolhaShown): the action depends on which grid has
		/// the focus, and it runs only when that grid's edit button is visible. The click handlers
		/// are called with null arguments.
		/// </summary>
		private void clicEntDGV()
		{
			if ((this.ActiveControl == this.listFunc) && this.btnManVinc.Visible) {
				this.BtnManVincClick(null, null);
			} else if ((this.ActiveControl == this.listEvent) && this.btnAltEvent.Visible) {
				this.BtnAlterarClick(null, null);
			} else if ((this.ActiveControl == this.listFolhas) && this.btnAltfolha.Visible) {
				this.BtnAltfolhaClick(null, null);
			}
		}
		
		/// <summary>
		/// Tells whether any link has TPPRE_VINCU '2' by counting such rows; an empty result or a
		/// value that cannot be parsed leaves the count at 0, giving false. FrmFolhaShown stores
		/// the result in FTemIPM.
		/// </summary>
		private bool temIPM()
		{
			int cont = 0;
			string varTexto = "select count(CODIG_VINCU) from SERVI_VINCU where " +
				"TPPRE_VINCU = '2'";
			System.Data.DataSet dsX = infoBD.ObjConexao.getDataSet(varTexto,
				ref infoBD.Conn);
			if (dsX.Tables[0].Rows.Count > 0) {
				// TryParse leaves cont at 0 when the count cannot be read.
				int.TryParse(dsX.Tables[0].Rows[0][0].ToString(), out cont);
			}
			dsX.Dispose();
			dsX = null;
			return cont > 0;
		}
		
		/// <summary>
		/// Refreshes the logged user through recupCodUsuarLog, then clears the cached "GERAL"
		/// dataset of the main form and drops the whole cache list. Any exception is swallowed, so
		/// the caller always carries on.
		/// </summary>
		private void limpTempProcFol()
		{
			try {
				infoBD.recupCodUsuarLog();
				if (infoBD.frmPrin.RPMSimpDS != null) {
					// The "GERAL" entry is looked up by name in the main form's list of cached
					// datasets.
					RpmSimpDataset cs = infoBD.frmPrin.RPMSimpDS.Find(RpmSimpDataset => RpmSimpDataset.Nome.Equals("GERAL"));
					cs.limpaTudo();
					cs = null;
					infoBD.frmPrin.RPMSimpDS = null;
				}
			} catch {
			}
		}
		
		/// <summary>
		/// Removes from the main form's cache every dataset named after the registration; errors
		/// are ignored.
		/// </summary>
		private void limpTempProcVinc(string matric)
		{
			try {
				if (infoBD.frmPrin.RPMSimpDS != null) {
					infoBD.frmPrin.RPMSimpDS.RemoveAll(RpmSimpDataset => RpmSimpDataset.Nome.Equals(matric));
				}
			} catch {
			}
		}
		
		/// <summary>
		/// Builds the table of CPFs that have more than one link. It counts links not in situation
		/// '2' and not in position 999999. For example, a CPF with three such links gives the row
		/// (cpf, "3"), while a CPF with one link is left out. FrmFolhaShown builds it only when
		/// FOpcMatr037 is "3".
		/// </summary>
		public static DataTable getTblSeq037()
		{
			DataTable result = new DataTable();
			result.Columns.Add("CPF");
			result.Columns.Add("SEQUENCIAL");
			string varTexto = "select S.CPF_SERVI, count(SV.CODIG_VINCU) as QTDE from SERVI_VINCU SV join SERVIDOR S on " +
				"SV.CODIG_SERVI = S.CODIG_SERVI where SV.SITUA_SERVI <> '2' and SV.CODIG_CARGO <> 999999 " +
				"group by S.CPF_SERVI";
			System.Data.DataSet dsX = infoBD.ObjConexao.getDataSet(varTexto,
				ref infoBD.Conn);
			foreach (System.Data.DataRow linha in dsX.Tables[0].Rows) {
				// A count of 1 or less is not added.
				if (comum.Funcoes.StrToInt(linha["QTDE"].ToString()) > 1) {
					result.Rows.Add(linha["CPF_SERVI"].ToString(),
						linha["QTDE"].ToString());
				}
			}
			dsX.Dispose();
			dsX = null;
			return result;
		}
		
		private void verVincSConf()
		{
		}
		
		/// <summary>
		/// Reprocesses, with processNEW, every summary whose INSS base is below zero. The form is
		/// disabled while this runs and a progress window is shown. Rows are ordered by payroll so
		/// that a Folha is loaded only when the payroll code changes. It runs at the end of every
		/// FrmFolhaShown.
		/// </summary>
		private void ajusBaseErro()
		{
			this.Enabled = false;
			utils.inicParada("Aguarde, ajustando bases...");
			string varTexto = "select RF.CODIG_RESUM, RF.CODIG_VINCU, RF.CODIG_FOLHA from RESUMO_FOLHA RF where " +
				"RF.BASE_INSS < 0 order by RF.CODIG_FOLHA";
			DataSet ds = infoBD.ObjConexao.getDataSet(varTexto,
				ref infoBD.Conn);
			ServiVincul vinc;
			Folha folAtiv = new Folha();
			string retImp = "";
			foreach (DataRow linha in ds.Tables[0].Rows) {
				// The row count sets the progress range; the result is not checked here, so every
				// row is processed.
				utils.cancParada(ds.Tables[0].Rows.Count, false);
				// A new Folha has an empty key, so the first row always loads its payroll.
				if (!folAtiv.Chave.Value.ToString().Equals(linha["CODIG_FOLHA"].ToString())) {
					folAtiv = new Folha();
					folAtiv.Chave.Value = linha["CODIG_FOLHA"].ToString();
					folAtiv.setVlrObjChave();
				}
				vinc = new ServiVincul();
				vinc.CodVincul.Value = linha["CODIG_VINCU"].ToString();
				vinc.setVlrObjChave();
				// retImp is shared by every call; the last argument true is what sets this call
				// apart from the other processNEW calls in this form.
				processNEW(folAtiv, vinc, comum.Funcoes.StrToInt(linha["CODIG_RESUM"].ToString()), false, ref retImp, false, true);
				vinc = null;
			}
			folAtiv = null;
			vinc = null;
			ds.Dispose();
			this.Enabled = true;
			utils.finalParada();
		}
		
		/// <summary>
		/// Runs when the form is first shown. It reads the extra and personal configuration and
		/// sets flags and buttons. It lists the payrolls of the last exercise used and positions on
		/// the last payroll. It can jump to a registration left in the variable FOLHA_MATR_LOC, and
		/// it ends by fixing negative INSS bases.
		/// </summary>
		private void FrmFolhaShown(object sender, EventArgs e)
		{
			this.rbDet_UOSet.Left = this.rbDet_Secret.Left; // pois no designer nao deixa setar ambos com esse valor
			// New-model processing is on only when PROCFOLNEW is "1"; "2" is the default.
			this.FEhProcessN = utils.getCfgExtra("PROCFOLNEW", -1, "2").Equals("1");
			// On one specific machine name, the user chooses the processing model, with "No" as
			// the default answer.
			if (System.Net.Dns.GetHostName().Equals("devhost.example")) {
				if (MessageBox.Show("Deseja manter a variavel de processamento/atualizacao" + " no modelo novo?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
					this.FEhProcessN = true;
				} else {
					this.FEhProcessN = false;
				}
			}
			this.limpTempProcFol(); // remove as formas, quando usa a classe DLL
			// The integration button text is changed for one specific main CNPJ.
			if (Empresa.CnpjPrinc.Equals("22980999000115")) {
				// ajusta o texto do botao de arquivo de integracao
				this.btnArqIntegr.Text = "Gerar arquivo de Integração com a Contabilidade ou Planilha Excel para a SEMED";
			}
			// Event of the type linked to code 41, kept in FEvtoWebC.
			this.FEvtoWebC = TipoEvento.getEvByEvVinc(41);
			this.btnGerExcel.Text = "Enviar ao Servidor WEB";
			this.lblExecWord.Height = this.listEvent.Height * 2;
			// For this CNPJ the negative search also lists zero values, because verNegativ checks
			// the word "zerado" in this button text.
			if (Empresa.CnpjPrinc.Equals("05421300000168")) {
				this.btnVerNegat.Text = "Buscar valor negativo ou zerado na folha";
			}
			frmPrincipal.limpFiltCompl();
			// With FBloqDir set, every printing and sending button below is hidden.
			this.btnImprimir.Visible = !frmPrincipal.FBloqDir;
			this.btnImpPerson.Visible = !frmPrincipal.FBloqDir;
			this.btnImpConf.Visible = !frmPrincipal.FBloqDir;
			this.btnGerExcel.Visible = !frmPrincipal.FBloqDir;
			this.btnImpCtaChq.Visible = !frmPrincipal.FBloqDir;
			this.btnEnvEmail.Visible = !frmPrincipal.FBloqDir;
			this.btnCarrListag.Visible = !frmPrincipal.FBloqDir;
			this.btnImpRel.Visible = !frmPrincipal.FBloqDir;
			this.carrWherAux(true);
			this.cbFuncPendConf.Text = "Pendente de Conferência";
			// When MODCC_BR is "2", the two message fields and their save button give way to
			// btnMsgGrande.
			if (utils.getCfgExtra("MODCC_BR", -1, "1").Equals("2")) {
				this.btnMsgGrande.Visible = true;
				this.btnSalvMens.Visible = false;
				this.edtMens1.Visible = false;
				this.edtMens2.Visible = false;
			}
			this.FTemIPM = this.temIPM();
            frmGfip.forcAttCpGf();
            // PorSetor is read from the local configuration in the start-up folder.
            this.rbDet_Setor.Checked = utils.getVlrConfig(Application.StartupPath, "PorSetor", "2").Equals("1");
			// The exercise must be set before carrListFolha, which builds its date range from it.
			// decimal.Parse throws if the stored value is not numeric.
			this.edtExercicio.Value = decimal.Parse(utils.getCfgPess("UltExerc", Funcao.getData(this.folha.ExecBco).ToString("yyyy")));
			// The last control unit is used by carrListDetal to place the detail grid.
			int.TryParse(utils.getVlrConfig(Application.StartupPath, "UnContr", "1"), out this.FUltUC);
			this.ajustRB_UC_Vinc();
			// Both branches list the payrolls; the by-situation branch first unticks the
			// control-unit option.
			if (this.rbDet_Setor.Checked) {
				this.rbDet_UC.Checked = false;
				this.carrListFolha(); // metodo privado
			} else {
				this.carrListFolha(); // metodo privado
			}
			// Returns to the last payroll used, falling back to the key of the current payroll.
			utils.posDGV(this.listFolhas, "CODIG_FOLHA", utils.getCfgPess("UltFolha", this.folha.Chave.Value.ToString()));
			this.BefCliEnt += new frmPadrao.BefCliEntEventHandler(this.clicEntDGV);
			this.edtDatGerac.Text = Funcao.getData(this.folha.ExecBco).ToString("dd/MM/yyyy");
			// The credit date defaults to the day after the generation date, both taken from the
			// bank date.
			this.edtDatCredt.Text = Funcao.getData(this.folha.ExecBco).AddDays(1).ToString("dd/MM/yyyy");
			// chama classe configuracao para colocar o valor em ATIVO_EVENT para 1 , caso estiver NULL
			Configuracao config = new Configuracao();
			config.Chave.Value = 1;
			// Items of EVEN_FIXO with a null active flag are set to '1' before the configuration
			// row is loaded.
			config.ExecBco.alterBD("update EVEN_FIXO EF set EF.ATIVO_EVENT = '1' where EF.ATIVO_EVENT is null");
			config.setVlrObjChave();
			this.edtMens1.Text = config.Mens1.Value.ToString();
			this.edtMens2.Text = config.Mens2.Value.ToString();
			this.btnSalvMens.Enabled = false;
			config = null;
			// Graphic printing is chosen when TpImpres is "2".
			this.rbImp_Graf.Checked = utils.getVlrConfig(Application.StartupPath, "TpImpres", "1").Equals("2");
			this.chBxUtFilPagIn.Checked = utils.getCfgPess("MantConfIni", "2").Equals("1");
			// FThreadAtt makes atuaEvent queue recalculations instead of running them.
			this.FThreadAtt = utils.getCfgExtra("ThrAttFol", -1, "2").Equals("1");
			this.chBxUtFilPagIn.Checked = true;
			this.ChBxBuscCadast.Checked = utils.getCfgExtra("CHBXBUSCCTAAD", -1, "2").Equals("1");
			// Only this CNPJ chooses whether overtime enters the payroll; for every other one
			// "Yes" is fixed and both options are locked.
			if (Empresa.Cnpj.Equals("22980999000115")) {
				this.rbComHE_Sim.Checked = utils.getCfgExtra("FOL_HREX", -1, "1").Equals("1");
				this.rbComHE_Nao.Checked = !this.rbComHE_Sim.Checked;
			} else {
				this.rbComHE_Sim.Checked = true;
				this.rbComHE_Sim.Enabled = false;
				this.rbComHE_Nao.Enabled = false;
			}
			this.rbFolCPF_Sim.Checked = utils.getCfgExtra("FOL_CPFPSP", -1, "1").Equals("1");
			this.rbFolCPF_Nao.Checked = !this.rbFolCPF_Sim.Checked;
			this.btnImpResc.Left = this.btnAtuaFunc.Left;
			this.ChBxExbSitFcGuia.Checked = utils.getCfgExtra("EXB_SITFC_GUIA", -1, "1").Equals("1");
			// FCadPend is later passed to exclResFolha when an employee is removed from the
			// payroll.
			this.FCadPend = utils.getCfgExtra("FUNCPEND", -1, "2").Equals("1");
			this.FLibAgSemCta = utils.getCfgExtra("PERM_AG_SEMCTA", -1, "2").Equals("1");
			this.FOpcMatr037 = utils.getCfgExtra("MATR_037", -1, "2");
			// These two CNPJs always use option "1" for the registration sequence, whatever the
			// configuration says.
			if (Empresa.Cnpj.Equals("01613321000124") || Empresa.Cnpj.Equals("22981153000108")) {
				this.FOpcMatr037 = "1";
			}
			// FNiv6PendConf is what bloqAttNiv6 returns.
			this.FNiv6PendConf = Empresa.CnpjPrinc.Equals("22941355000118");
			this.FCpoRodapExt = "";
			// The name of the extra SERVI_VINCU field shown in the employee banner (RODAPE_FOLHA);
			// an empty result leaves the banner without it.
			string varTexto = "select CAMPO_CAMPO from CAMPO_EXTRA where TABEL_CAMPO = 'SERVI_VINCU' " +
				"and DESCR_CAMPO = 'RODAPE_FOLHA'";
			System.Data.DataSet ds = infoBD.ObjConexao.getDataSet(varTexto,
				ref infoBD.Conn);
			if (ds.Tables[0].Rows.Count > 0) {
				this.FCpoRodapExt = ds.Tables[0].Rows[0][0].ToString();
			}
			ds.Dispose();
			// The per-CPF link count table is needed only for option "3".
			if (this.FOpcMatr037.Equals("3")) {
				this.FTblSeq037 = getTblSeq037();
			}
			this.Height = 600;
			// pegando matricula em var
			string matr = infoBD.frmPrin.getVlrVar("FOLHA_MATR_LOC");
			// A registration passed in through the main form's variable is located once and then
			// removed, so the next opening does not jump to it again.
			if (matr != null) {
				if (!matr.Equals("")) {
					// preenchendo
					this.posFunc(matr);
					// removendo ao fim
					infoBD.frmPrin.remVlrVar("FOLHA_MATR_LOC");
					// indo na aba selecionada
					this.tabControl1.SelectedTab = this.tabAlterfolha;
				}
			}
			// Where automatic updating is reserved to level 6, users below that level see the
			// restriction in the checkbox text.
			if (this.bloqAttNiv6()) {
				if (infoBD.ObjConexao.NivUsuar < 6) {
					this.chBxAtAut.Text += " (Apenas nivel 6)";
				}
			}
			this.verVincSConf();
			// The fix for negative INSS bases runs last, after the lists are loaded.
			this.ajusBaseErro();
		}
		
		/// <summary>
		/// Creates the situation table with CODIGO and DESCRICAO columns, or empties it when it
		/// already exists, and accepts the changes; it then reads the JtSitDemais configuration
		/// flag.
		/// </summary>
		private void ajustSitFunc()
		{
			if (this.FTblSitFunc == null) {
				this.FTblSitFunc = new DataTable();
				this.FTblSitFunc.Columns.Add("CODIGO");
				this.FTblSitFunc.Columns.Add("DESCRICAO");
			} else {
				this.FTblSitFunc.Rows.Clear();
			}
			this.FTblSitFunc.AcceptChanges();
			Configuracao conf = new Configuracao();
			conf.Chave.Value = 1;
			conf.setVlrObjChave();
			bool temJtSitDemais = conf.JtSitDemais.Value.ToString().Equals("1");
			conf = null;
			if (temJtSitDemais) {
			}
		}
		
		/// <summary>
		/// Loads the payroll of the current listFolhas row. Nothing happens while the grids are
		/// being rebound (dsBrowse), for a blank code, or when the row is the payroll already
		/// loaded. After loading it refreshes the detail grid, defaults FolVinc to the payroll's
		/// own key, sets the receipt controls, and checks whether an eSocial remittance of the
		/// competence can still be rectified.
		/// </summary>
		private void ListFolhasCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (!this.listFolhas.CurrentRow.Cells["CODIG_FOLHA"].Value.ToString().Equals("")
				&& this.folha.State != Tipos.State.dsBrowse &&
				(this.listFolhas.CurrentRow.Cells["CODIG_FOLHA"].Value.ToString() !=
				this.folha.Chave.Value.ToString())) {
				// setVlrObj_DataGridView takes a SYRELINClassBD by reference, so the field goes
				// through a base-typed local and is cast back after the copy.
				SYRELINClassBD refFolha = (SYRELINClassBD) this.folha;
				utils.setVlrObj_DataGridView(this.listFolhas, ref refFolha);
				this.folha = (Folha) refFolha;
				// manda para Chave o valor no campo em que é chave, neste caso CODIG_FOLHA
				refFolha = null;
				// carrListDetal runs with the new payroll already loaded, since it reads
				// folha.Chave and folha.Status.
				this.carrListDetal();
				this.listFolhas.Focus();
				// A payroll without a linked payroll is linked to itself.
				if (this.folha.FolVinc.Value.ToString().Equals("")) {
					this.folha.FolVinc.Value = this.folha.Chave.Value.ToString();
				}
				// A charges payroll (type "4") cannot be processed.
				if (this.btnProcess.Enabled && this.listFolhas.CurrentRow.Cells["TIPO_FOLHA"].Value.ToString().Equals("4")) {
					// no caso de folha de encargos
					this.btnProcess.Enabled = false;
				}
				// Receipt payrolls (subtype "3") hide the payslip control group and show the
				// receipt button instead.
				this.gbCtrChq.Visible = !this.folha.SubTipo.Value.ToString().Equals("3");
				this.btnImpRecibo.Visible = this.folha.SubTipo.Value.ToString().Equals("3");
				// "MMyyyy" becomes "MM/yyyy" before getCptNumeric converts it; a null result is
				// replaced by an empty string.
				string tmp1 = this.folha.Compet.Value.ToString().Insert(2, "/");
				string varTexto = "select RM.CODIG_INSTI, RM.RECIB_ESOCI from REMUNERA RM where RM.COMPE_REMUN = '" +
					(frmESocial.getCptNumeric(tmp1) ?? "").Replace("'", "''") +"' group by RM.CODIG_INSTI, RM.RECIB_ESOCI";
				System.Data.DataSet dsQ = infoBD.ObjConexao.getDataSet(varTexto,
					ref infoBD.Conn);
				this.FTemESocEnv = false;
				foreach (System.Data.DataRow row in dsQ.Tables[0].Rows) {
					// One receipt that recibPodeRetif accepts is enough, and the loop stops there;
					// atuaEvent then applies the eSocial returns.
					if (frmESocial.recibPodeRetif(row["RECIB_ESOCI"].ToString())) {
						this.FTemESocEnv = true;
						break;
					}
				}
				dsQ.Dispose();
			}
		}
		
		/// <summary>
		/// Copies the current detail line into the matching code and description fields and marks
		/// the employee list as needing a reload. detAtu is the code currently held for the chosen
		/// detail. For the budget-unit-with-situation and the situation options it stays "", so any
		/// non-blank line counts as a change.
		/// </summary>
		private void ListDetalhesCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			string detAtu = "";
			// The detail grid is painted as the focused list; carrListDetal passes listDetalhes as
			// sender for this.
			this.ListFuncEnter(sender, e);
			if (this.rbDet_UC.Checked) {
				detAtu = this.edtCodUC.Text;
			} else if (this.rbDet_Secret.Checked) {
				detAtu = this.edtCodSecret.Text;
			} else if (this.rbDet_Secao.Checked) {
				detAtu = this.edtCodSecao.Text;
			}
			// Skipped while rebinding (dsBrowse), for a blank code, or when the code is the one
			// already in the fields.
			if (!this.listDetalhes.CurrentRow.Cells[0].Value.ToString().Equals("") && this.folha.State != Tipos.State.dsBrowse &&
				(this.listDetalhes.CurrentRow.Cells[0].Value.ToString() != detAtu)) {
				if (this.rbDet_UC.Checked) {
					this.edtCodUC.Text = this.listDetalhes.CurrentRow.Cells[0].Value.ToString();
					this.edtDescUC.Text = this.listDetalhes.CurrentRow.Cells[1].Value.ToString();
					this.edtCodUCImp.Text = this.edtCodUC.Text;
					this.edtDescUCImp.Text = this.edtDescUC.Text;
					// A non-blank control unit also brings its report orders through
					// ajustOrdFolha.
					if (!this.edtCodUCImp.Text.Equals("")) {
						this.ajustOrdFolha(this.edtCodUCImp.Text);
					}
				} else if (this.rbDet_Secret.Checked) {
					this.edtCodSecret.Text = this.listDetalhes.CurrentRow.Cells[0].Value.ToString();
					this.edtDescSecret.Text = this.listDetalhes.CurrentRow.Cells[1].Value.ToString();
				} else if (this.rbDet_UOSet.Checked) {
					// This detail has four columns: budget unit code and name, then situation code
					// and name.
					this.edtCodSecret.Text = this.listDetalhes.CurrentRow.Cells[0].Value.ToString();
					this.edtDescSecret.Text = this.listDetalhes.CurrentRow.Cells[1].Value.ToString();
					this.edtCodSecao.Text = this.listDetalhes.CurrentRow.Cells[2].Value.ToString();
					this.edtDescSecao.Text = this.listDetalhes.CurrentRow.Cells[3].Value.ToString();
				} else if (this.rbDet_Secao.Checked) {
					this.edtCodSecao.Text = this.listDetalhes.CurrentRow.Cells[0].Value.ToString();
					this.edtDescSecao.Text = this.listDetalhes.CurrentRow.Cells[1].Value.ToString();
				}
				// FMudTela1 makes the employee tab rebuild its list the next time it is opened.
				this.FMudTela1 = true;
			}
		}

		/// <summary>
		/// Builds the banner of the current employee: registration, position, competence "MM/yyyy",
		/// unit, budget unit, department and situation. In the by-situation detail the unit part
		/// shows the current detail line instead of the control unit. When an extra footer field is
		/// configured and filled for the link, its value is added in brackets.
		/// </summary>
		private void atuInfFunc()
		{
			// With no current employee, the banner keeps its previous text.
			if (this.listFunc.CurrentRow == null) { return; }
			string ucDesMat = "U. Controle: " + this.edtDescUC.Text;
			if (this.rbDet_Setor.Checked) {
				ucDesMat = "Vínculo: " + this.listDetalhes.CurrentRow.Cells[1].Value.ToString();
			}
			this.lblLetPainFolha.Text = "Matrícula: " + this.listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString() + " - Função: " +
				this.listFunc.CurrentRow.Cells["DESCR_CARGO"].Value.ToString() + " - Comp: " +
				this.folha.Compet.Value.ToString().Insert(2, "/") + " - " + ucDesMat +
				" - UO: " + this.listFunc.CurrentRow.Cells["DESCR_SECRE"].Value.ToString() +
				" - Depto: " + this.listFunc.CurrentRow.Cells["DESCR_SECAO"].Value.ToString() +
				" - Sit.Func.: " + this.listFunc.CurrentRow.Cells["DESCR_SETOR"].Value.ToString();
			if (!this.FCpoRodapExt.Equals("")) {
				ServiVincul sVinc = new ServiVincul();
				sVinc.CodVincul.Value = this.listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
				sVinc.setVlrObjChave();
				string varExtRod = sVinc.fieldByName(this.FCpoRodapExt, false).Value.ToString();
				if (!varExtRod.Equals("")) {
					// add no label o conteudo
					this.lblLetPainFolha.Text += " (" + varExtRod + ")";
				}
				sVinc = null;
			}
		}

		/// <summary>
		/// Loads the items of the current employee only when they are not already shown. For
		/// example, with items of summary 55 on screen, entering the row of summary 55 does nothing
		/// and entering summary 56 reloads. An empty listEvent makes the comparison value "", so
		/// any employee loads.
		/// </summary>
		private void ListFuncCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			string resumDiferente = "";
			if (this.listEvent.Rows.Count > 0) {
				resumDiferente = this.listEvent.Rows[0].Cells["CODIG_RESUM"].Value.ToString();
			}
			if (this.listFunc.Rows.Count > 0 && this.listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString() != "" &&
				this.folha.State != Tipos.State.dsBrowse &&
				(this.listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString() != resumDiferente)) {
				// The banner is rebuilt before the items are loaded.
				this.atuInfFunc();
				// carrega a lista de eventos da folha
				this.carrListEvtos(true, "-1");
				// With a transfer payroll defined and the current payroll open (status "1"),
				// removing is disabled when the current payroll is the transfer target itself.
				if (this.FChavFolTransf > 0) {
					if (this.folha.Status.Value.ToString().Equals("1")) {
						this.btnExcFunc.Enabled = !this.folha.Chave.Value.ToString().Equals(this.FChavFolTransf.ToString());
					}
				}
				// Automatic updating is ticked for level 6 and above, or for everyone when it is
				// not reserved to level 6.
				if (infoBD.ObjConexao.NivUsuar >= 6 || !this.bloqAttNiv6()) {
					if (!this.chBxAtAut.Checked) {// se o check nao estiver marcado marca o mesmo
						this.chBxAtAut.Checked = true;
					}
				}
			}
		}

		#region Campos do formulário
		// Payroll selected in listFolhas; the pieces read and change it.
		private Folha folha = new Folha();
		// Employees (RESUMO_FOLHA rows) listed in listFunc and items of the current one in listEvent.
		private DataSet dsFunc = null;
		private DataSet dsItemRes = null;
		// Queue of summaries waiting for the threaded recalculation (timer1).
		private RpmSimpTbl tblAtuaEvt = null;
		// Exercise whose payrolls are listed in listFolhas.
		private int ultExerc = 0;
		// Form opened by the "contracheque direto" menu: starts on the payslip tab.
		private bool FCtChqDireto = false;
		/// <summary>
		/// Tells exclResFolha whether registrations pending confirmation are in use (FUNCPEND).
		/// </summary>
		private bool FCadPend = false;
		private bool FCancProcFol = false;
		/// <summary>
		/// Key of the transfer payroll; when above zero, BtnExcFuncClick moves summaries to it
		/// instead of deleting them.
		/// </summary>
		private int FChavFolTransf = 0;
		private int FChavUsuarLog = 0;
		private string FCodOrgBco = "";
		private string[] FCodsUCs = null;
		private string[] FCodsUOs = null;
		/// <summary>
		/// Name of the extra SERVI_VINCU field shown in the banner; empty when none is configured.
		/// </summary>
		private string FCpoRodapExt = "";
		private int FCtaThread = 0;
		private bool FCxSICOV = false;
		private string FDescrUCs = "";
		private string FDescrUOs = "";
		private DateTime FDtInicGer = DateTime.MinValue;
		/// <summary>
		/// Processing model chosen in FrmFolhaShown (PROCFOLNEW).
		/// </summary>
		private bool FEhProcessN = false;
		private int FEvtoWebC = 0;
		private DateTime FHorInicProc = DateTime.MinValue;
		private bool FLayouForne = false;
		private bool FLibAgSemCta = false;
		/// <summary>
		/// Starts true so that the first opening of the employee tab builds its list.
		/// </summary>
		private bool FMudTela1 = true;
		private bool FNiv6PendConf = false;
		/// <summary>
		/// Registration sequence option; "3" makes FrmFolhaShown build FTblSeq037.
		/// </summary>
		private string FOpcMatr037 = "2";
		private string FOrdConfer = "";
		private string FOrdFechFol = "";
		private int FQtdProcess = 0;
		private int FQtdRegOrig = 0;
		private string FRfnaFila = "";
		/// <summary>
		/// Descriptions of the detail lines marked in OPC, written by getWherResPers for report
		/// titles.
		/// </summary>
		private string FSelecao = "";
		private DataTable FTblFolha = null;
		private DataTable FTblSeq037 = null;
		private DataTable FTblSitFunc = null;
		/// <summary>
		/// Set by ListFolhasCellEnter when a remittance of the competence can be rectified.
		/// </summary>
		private bool FTemESocEnv = false;
		private bool FTemIPM = false;
		/// <summary>
		/// When true, atuaEvent queues recalculations instead of running them.
		/// </summary>
		private bool FThreadAtt = false;
		private string FTitFiltro = "";
		/// <summary>
		/// Last control unit used, read from the local configuration.
		/// </summary>
		private int FUltUC = 0;
		private double FVlrTed = 0;
		/// <summary>
		/// Advanced filter condition, used with the payroll key when taFiltrado is true.
		/// </summary>
		private string FWherAux = "";
		private string FrfAtt = "";
		#endregion

		/// <param name="ctChqDireto">true opens the form on the payslip tab (menu "contracheque direto")</param>
		public frmFolha(bool ctChqDireto)
		{
			InitializeComponent();
			// Stored before the form is shown; the Shown delegate below reads it.
			FCtChqDireto = ctChqDireto;
			// Runs after FrmFolhaShown has loaded the payrolls, so the payslip tab opens on the
			// last payroll used.
			this.Shown += delegate(object sender, EventArgs e) {
				if (FCtChqDireto)
					this.tabControl1.SelectedTab = this.tabCtChq;
			};
		}

		#region Listas
		/// <summary>
		/// Lists the payrolls of the exercise in edtExercicio (termination payrolls only when
		/// chBxExibResc is ticked) and loads the current one.
		/// </summary>
		private void carrListFolha()
		{
			// The exercise becomes the year used for the date range.
			this.ultExerc = comum.Funcoes.StrToInt(this.edtExercicio.Value.ToString());
			// @p0 and @p1 are the first and last day of the exercise; for 2024 that is 01/01/2024
			// to 31/12/2024. Type '5' is excluded unless chBxExibResc is ticked, and the newest
			// payroll comes first.
			string sql = "select F.* from FOLHA F where F.DATA_FOLHA between @p0 and @p1";
			if (!this.chBxExibResc.Checked)
				sql += " and F.TIPO_FOLHA <> '5'";
			sql += " order by F.DATA_FOLHA desc, F.CODIG_FOLHA desc";
			DataTable tblFol = utils.getTblParam(sql, new DateTime(this.ultExerc, 1, 1), new DateTime(this.ultExerc, 12, 31));
			// Binding moves the current row; the Browser state keeps ListFolhasCellEnter quiet.
			this.folha.State = Tipos.State.dsBrowse;
			this.listFolhas.DataSource = tblFol;
			foreach (DataGridViewColumn col in this.listFolhas.Columns)
				col.Visible = false;
			this.listFolhas.Columns["CODIG_FOLHA"].Visible = true;
			this.listFolhas.Columns["CODIG_FOLHA"].HeaderText = "CÓD.";
			this.listFolhas.Columns["CODIG_FOLHA"].Width = 55;
			this.listFolhas.Columns["TITUL_FOLHA"].Visible = true;
			this.listFolhas.Columns["TITUL_FOLHA"].HeaderText = "TÍTULO DA FOLHA";
			this.listFolhas.Columns["TITUL_FOLHA"].Width = 370;
			this.listFolhas.Columns["DATA_FOLHA"].Visible = true;
			this.listFolhas.Columns["DATA_FOLHA"].HeaderText = "DATA";
			this.listFolhas.Columns["DATA_FOLHA"].Width = 80;
			this.listFolhas.Columns["DATA_FOLHA"].DefaultCellStyle.Format = "dd/MM/yyyy";
			this.listFolhas.Columns["STATU_FOLHA"].Visible = true;
			this.listFolhas.Columns["STATU_FOLHA"].HeaderText = "ST";
			this.listFolhas.Columns["STATU_FOLHA"].Width = 30;
			// Row changes in listFolhas are handled again from here.
			this.folha.State = Tipos.State.dsLoad;
			// The payroll buttons depend only on whether any payroll exists.
			bool temFolha = this.listFolhas.Rows.Count > 0;
			this.btnAltfolha.Enabled = temFolha;
			this.btnExcFolha.Enabled = temFolha;
			this.btnBloqFol.Enabled = temFolha;
			this.btnProcess.Enabled = temFolha;
			if (!temFolha) {
				// With no payroll, every dependent grid and DataSet is emptied and folha becomes a
				// blank Folha.
				this.folha = new Folha();
				this.listDetalhes.DataSource = null;
				this.listFunc.DataSource = null;
				this.listEvent.DataSource = null;
				this.dsFunc = null;
				this.dsItemRes = null;
			} else {
				// The key is cleared so the current row loads even when it is the same payroll.
				this.folha.Chave.Value = "";
				// The handler is called directly, and it reads listFolhas.CurrentRow, so it needs
				// a current row.
				if (this.listFolhas.CurrentRow != null)
					this.ListFolhasCellEnter(null, null);
			}
		}

		/// <summary>
		/// Lists the detail of the current payroll as chosen in gbDetal: control units, budget
		/// units, departments, budget unit with employment situation, or employment situations. The
		/// last column (OPC) marks the lines chosen for printing and filtering.
		/// </summary>
		private void carrListDetal()
		{
			// StrToInt turns the payroll key into the @p0 value.
			int chavFol = comum.Funcoes.StrToInt(this.folha.Chave.Value.ToString());
			// @p0 is the payroll; @p1 the control unit or budget unit where the detail needs it.
			object[] vlrs = new object[] { chavFol };
			string sql;
			if (this.rbDet_UC.Checked) {
				sql = "select UC.CODIG_CONTR, UC.DESCR_CONTR from RESUMO_FOLHA RF join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
					"join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR where RF.CODIG_FOLHA = @p0" +
					" group by UC.CODIG_CONTR, UC.DESCR_CONTR order by UC.CODIG_CONTR";
			} else if (this.rbDet_Secret.Checked) {
				sql = "select SEC.CODIG_SECRE, SEC.DESCR_SECRE from RESUMO_FOLHA RF join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
					"where RF.CODIG_FOLHA = @p0";
				// Budget units are limited to the control unit in edtCodUC only when that code is
				// above zero.
				if (comum.Funcoes.StrToInt(this.edtCodUC.Text) > 0) {
					sql += " and SEC.UNCON_SECRE = @p1";
					vlrs = new object[] { chavFol, comum.Funcoes.StrToInt(this.edtCodUC.Text) };
				}
				sql += " group by SEC.CODIG_SECRE, SEC.DESCR_SECRE order by SEC.CODIG_SECRE";
			} else if (this.rbDet_Secao.Checked) {
				sql = "select SC.CODIG_SECAO, SC.DESCR_SECAO from RESUMO_FOLHA RF join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
					"where RF.CODIG_FOLHA = @p0 and RF.EMPRE_SERVI = @p1" +
					" group by SC.CODIG_SECAO, SC.DESCR_SECAO order by SC.CODIG_SECAO";
				// Departments are always limited to the budget unit in edtCodSecret.
				vlrs = new object[] { chavFol, comum.Funcoes.StrToInt(this.edtCodSecret.Text) };
			} else if (this.rbDet_UOSet.Checked) {
				sql = "select RF.EMPRE_SERVI, SEC.DESCR_SECRE, RF.SETOR_SERVI, ST.DESCR_SETOR from RESUMO_FOLHA RF " +
					"join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR " +
					"where RF.CODIG_FOLHA = @p0 group by RF.EMPRE_SERVI, SEC.DESCR_SECRE, RF.SETOR_SERVI, ST.DESCR_SETOR " +
					"order by RF.EMPRE_SERVI, RF.SETOR_SERVI";
			} else {
				sql = "select ST.CODIG_SETOR, ST.DESCR_SETOR from RESUMO_FOLHA RF join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR " +
					"where RF.CODIG_FOLHA = @p0 group by ST.CODIG_SETOR, ST.DESCR_SETOR order by ST.CODIG_SETOR";
			}
			DataTable tbl = utils.getTblParam(sql, vlrs);
			// OPC is a boolean column, set to false on every line before binding.
			tbl.Columns.Add("OPC", typeof(bool));
			foreach (DataRow dr in tbl.Rows)
				dr["OPC"] = false;
			// The previous state is kept so that a caller already in dsBrowse gets dsLoad back,
			// while any other state is restored as it was.
			Tipos.State estAnt = this.folha.State;
			this.folha.State = Tipos.State.dsBrowse;
			this.listDetalhes.DataSource = tbl;
			this.listDetalhes.ReadOnly = false;
			foreach (DataGridViewColumn col in this.listDetalhes.Columns)
				col.ReadOnly = true;
			this.listDetalhes.Columns[0].HeaderText = "CÓD.";
			this.listDetalhes.Columns[0].Width = 55;
			this.listDetalhes.Columns[1].HeaderText = "DESCRIÇÃO";
			// The description column is narrower when the situation columns are shown beside it.
			this.listDetalhes.Columns[1].Width = this.rbDet_UOSet.Checked ? 120 : 260;
			if (this.rbDet_UOSet.Checked) {
				this.listDetalhes.Columns[2].HeaderText = "SIT.";
				this.listDetalhes.Columns[2].Width = 40;
				this.listDetalhes.Columns[3].HeaderText = "SITUAÇÃO FUNCIONAL";
				this.listDetalhes.Columns[3].Width = 100;
			}
			this.listDetalhes.Columns["OPC"].HeaderText = "";
			this.listDetalhes.Columns["OPC"].Width = 25;
			// For example, called from ListFolhasCellEnter in dsLoad it returns to dsLoad; called
			// in dsBrowse it also ends in dsLoad.
			this.folha.State = estAnt == Tipos.State.dsBrowse ? Tipos.State.dsLoad : estAnt;
			if (tbl.Rows.Count > 0) {
				// Control units return to the last one used, matched in the first column.
				if (this.rbDet_UC.Checked && this.FUltUC > 0)
					utils.posDGV(this.listDetalhes, 0, this.FUltUC.ToString());
				// The detail fields follow the current line even when its code did not change.
				if (this.rbDet_UC.Checked) {
					this.edtCodUC.Text = "";
				} else if (this.rbDet_Secret.Checked || this.rbDet_UOSet.Checked) {
					this.edtCodSecret.Text = "";
				} else if (this.rbDet_Secao.Checked) {
					this.edtCodSecao.Text = "";
				}
				// The handler is called with listDetalhes as sender so that grid is painted as
				// focused.
				if (this.listDetalhes.CurrentRow != null)
					this.ListDetalhesCellEnter(this.listDetalhes, null);
			}
			// Locks the payroll's edit buttons when its status is "2", then reloads the employees
			// straight away if their tab is open.
			this.ajustRB_UC_Vinc();
			this.bloqDesbFol(this.folha.Status.Value.ToString().Equals("2"));
			this.FMudTela1 = true;
			if (this.tabControl1.SelectedTab == this.tabAlterfolha)
				this.carrListFunc(null);
		}

		/// <summary>
		/// Lists the employees of the payroll: the advanced filter when there is one, otherwise the
		/// detail chosen on the first tab. dsFiltro (rows with CODIG_VINCU) limits the list to
		/// those registrations.
		/// </summary>
		private void carrListFunc(DataSet dsFiltro)
		{
			// cpos is used both in the select and in the group by, so the left joins to the items
			// do not repeat an employee once per item.
			string cpos = "RF.CODIG_RESUM, RF.CODIG_VINCU, S.NOMES_SERVI, RF.PENDE_SERVI, FC.DESCR_CARGO, SEC.DESCR_SECRE, SC.DESCR_SECAO, ST.DESCR_SETOR, RF.EMPRE_SERVI, RF.SECAO_SERVI, RF.SETOR_SERVI";
			string sql = "select " + cpos + " from RESUMO_FOLHA RF left join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM " +
				"left join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
				"join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
				"join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
				"join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR where ";
			System.Collections.Generic.List<object> vlrs = new System.Collections.Generic.List<object>();
			// A filter uses the payroll as @p0 plus FWherAux; otherwise getWherResPers builds the
			// whole condition from the detail chosen.
			if (this.taFiltrado()) {
				sql += "RF.CODIG_FOLHA = @p0 and " + this.FWherAux;
				vlrs.Add(comum.Funcoes.StrToInt(this.folha.Chave.Value.ToString()));
			} else
				sql += this.getWherResPers(true);
			if (dsFiltro != null && dsFiltro.Tables.Count > 0) {
				string lst = "";
				foreach (DataRow dr in dsFiltro.Tables[0].Rows) {
					// Parameter names follow the list size, so registrations start at @p1 when the
					// payroll is @p0, and at @p0 otherwise. For example, two registrations with a
					// filter give "@p1, @p2".
					lst += (lst.Equals("") ? "" : ", ") + "@p" + vlrs.Count.ToString();
					vlrs.Add(dr["CODIG_VINCU"].ToString());
				}
				// A filter DataSet without rows adds no condition.
				if (!lst.Equals(""))
					sql += " and RF.CODIG_VINCU in (" + lst + ")";
			}
			sql += " group by " + cpos + " order by S.NOMES_SERVI, RF.CODIG_VINCU";
			DataSet ds = new DataSet();
			// The table is copied into a new DataSet that becomes dsFunc, and the previous dsFunc
			// is disposed.
			ds.Tables.Add(utils.getTblParam(sql, vlrs.ToArray()).Copy());
			if (this.dsFunc != null)
				this.dsFunc.Dispose();
			this.dsFunc = ds;
			Tipos.State estAnt = this.folha.State;
			this.folha.State = Tipos.State.dsBrowse;
			this.listFunc.DataSource = this.dsFunc.Tables[0];
			foreach (DataGridViewColumn col in this.listFunc.Columns)
				col.Visible = false;
			this.listFunc.Columns["CODIG_VINCU"].Visible = true;
			this.listFunc.Columns["CODIG_VINCU"].HeaderText = "MATRÍCULA";
			this.listFunc.Columns["CODIG_VINCU"].Width = 80;
			this.listFunc.Columns["NOMES_SERVI"].Visible = true;
			this.listFunc.Columns["NOMES_SERVI"].HeaderText = "NOME";
			this.listFunc.Columns["NOMES_SERVI"].Width = 250;
			this.listFunc.Columns["DESCR_CARGO"].Visible = true;
			this.listFunc.Columns["DESCR_CARGO"].HeaderText = "FUNÇÃO";
			this.listFunc.Columns["DESCR_CARGO"].Width = 150;
			// Same state restore as in carrListDetal.
			this.folha.State = estAnt == Tipos.State.dsBrowse ? Tipos.State.dsLoad : estAnt;
			// The list now matches the first tab, so changing tabs will not rebuild it.
			this.FMudTela1 = false;
			// Removing and updating employees also require btnIncFunc to be enabled, which
			// bloqDesbFol turns off on locked payrolls.
			this.btnExcFunc.Enabled = this.btnIncFunc.Enabled && this.listFunc.Rows.Count > 0;
			this.btnDadCad.Enabled = this.listFunc.Rows.Count > 0;
			this.btnManVinc.Enabled = this.listFunc.Rows.Count > 0;
			this.btnAtuaFunc.Enabled = this.btnIncFunc.Enabled && this.listFunc.Rows.Count > 0;
			if (this.listFunc.Rows.Count > 0 && this.listFunc.CurrentRow != null) {
				// Clearing listEvent makes ListFuncCellEnter see no items, so the current
				// employee's items always load.
				this.listEvent.DataSource = null;
				this.ListFuncCellEnter(null, null);
			} else {
				this.listEvent.DataSource = null;
				this.dsItemRes = null;
				this.lblLetPainFolha.Text = "";
				this.lblTotais.Text = "";
			}
		}

		private void TabControl1SelectedIndexChanged(object sender, EventArgs e)
		{
			// The employee list is rebuilt only when something on the first tab changed it.
			if (this.tabControl1.SelectedTab == this.tabAlterfolha && (this.FMudTela1 || this.listFunc.DataSource == null))
				this.carrListFunc(null);
		}

		/// <summary>
		/// Puts the employee list on the registration; the list is loaded first when needed.
		/// </summary>
		private void posFunc(string matric)
		{
			// The list is on the second tab; it is shown first so the grid has its rows.
			if (this.tabControl1.SelectedTab != this.tabAlterfolha)
				this.tabControl1.SelectedTab = this.tabAlterfolha;
			// The list is rebuilt only when it is missing or out of date with the first tab.
			if (this.FMudTela1 || this.listFunc.DataSource == null)
				this.carrListFunc(null);
			// Items are loaded only when the registration was found in the list.
			if (utils.posDGV(this.listFunc, "CODIG_VINCU", matric))
				this.ListFuncCellEnter(null, null);
		}

		/// <summary>
		/// Grid that receives the focus is painted yellow and the other lists white.
		/// </summary>
		private void ListFuncEnter(object sender, EventArgs e)
		{
			// A null sender leaves all four grids white.
			foreach (DataGridView lst in new DataGridView[] { this.listFolhas, this.listDetalhes, this.listFunc, this.listEvent })
				lst.DefaultCellStyle.BackColor = (lst == sender) ? Color.LightYellow : Color.White;
		}
		#endregion

		#region Situação da folha e do servidor
		/// <summary>
		/// Shows the totals of the current employee's items and enables the item buttons by the
		/// number of items.
		/// </summary>
		private void atuaEdits()
		{
			// Sums the values of "V" items as earnings and "D" items as deductions; items of any
			// other type count in neither. For example, V 3,000.00 and D 500.00 give a net of
			// 2,500.00, and a negative net is shown in red.
			double vant = 0, desc = 0;
			if (this.dsItemRes != null && this.dsItemRes.Tables.Count > 0)
				foreach (DataRow dr in this.dsItemRes.Tables[0].Rows) {
					double vlr = comum.Funcoes.StrToCurr(dr["VALOR_EVENT"].ToString());
					if (dr["TIPO_EVENT"].ToString().Equals("V"))
						vant += vlr;
					else if (dr["TIPO_EVENT"].ToString().Equals("D"))
						desc += vlr;
				}
			this.lblTotais.Text = "Vantagens: " + vant.ToString("n") + "    Descontos: " + desc.ToString("n") + "    Líquido: " + (vant - desc).ToString("n");
			this.lblTotais.ForeColor = (vant - desc) < 0 ? Color.Red : SystemColors.ControlText;
			bool temItem = this.listEvent.Rows.Count > 0;
			// Changing and deleting items need at least one item and an enabled "new item" button.
			this.btnAltEvent.Enabled = temItem && this.btnNovEvent.Enabled;
			this.btnExcEvent.Enabled = temItem && this.btnNovEvent.Enabled;
		}

		/// <summary>
		/// Locks (true) or frees the item buttons of the current employee; a summary pending
		/// confirmation ("2") or a locked payroll cannot be changed.
		/// </summary>
		private void bloqDesbItem(bool bloq)
		{
			// A locked employee cannot add, change or delete items; changing and deleting also
			// need at least one item.
			this.btnNovEvent.Enabled = !bloq;
			this.btnAltEvent.Enabled = !bloq && this.listEvent.Rows.Count > 0;
			this.btnExcEvent.Enabled = !bloq && this.listEvent.Rows.Count > 0;
			// Locking also disables the fixed-event send button, while unlocking leaves it as it
			// was.
			if (bloq)
				this.btnEnvFixo.Enabled = false;
		}

		/// <summary>
		/// Locks (true) or frees everything that changes the payroll; a locked payroll (status
		/// "2") can still be printed and sent to the bank.
		/// </summary>
		private void bloqDesbFol(bool bloq)
		{
			// Every button that changes the payroll, its employees or their items follows the
			// lock.
			foreach (Button btn in new Button[] { this.btnProcess, this.btnExcFolha, this.btnRecalcFolha, this.btnAssFolha, this.btnIncFunc,
				this.btnExcFunc, this.btnAtuaFunc, this.btnNovEvent, this.btnAltEvent, this.btnExcEvent, this.btnLancEvtEmMassa,
				this.btnExcRegGeral, this.btnExcAttSimult, this.btnLancContSind, this.btnLancContSind2, this.btnIncFcEmMassa, this.btnBloq })
				btn.Enabled = !bloq;
			if (bloq)
				this.btnEnvFixo.Enabled = false;
			// Charges payrolls (type "4") are not processed.
			if (this.folha.Tipo.Value.ToString().Equals("4"))
				this.btnProcess.Enabled = false;
			// The & in the text gives the button its keyboard shortcut.
			this.btnBloqFol.Text = bloq ? "&Desbloquear" : "&Bloquear";
			// Forces listFunc to repaint after the lock changes.
			this.listFunc.Invalidate();
		}

		/// <summary>
		/// Takes the report orders (conference and payroll) of the control unit.
		/// </summary>
		private void ajustOrdFolha(string codUC)
		{
			// When the control unit is not found, the previous report orders are kept.
			UnidControl uc = new UnidControl();
			uc.Chave.Value = comum.Funcoes.StrToInt(codUC);
			if (uc.setVlrObjChave()) {
				this.FOrdConfer = uc.TpOrdemConfer.Value.ToString();
				this.FOrdFechFol = uc.TpOrdemFolha.Value.ToString();
			}
			uc = null;
		}

		/// <summary>
		/// Condition (without "where", alias RF) for the current payroll and the detail chosen on
		/// the first tab: the lines marked in OPC, or the current line. The situation selections
		/// (by situation, or budget unit and situation) are always applied; control unit, budget
		/// unit and department only when comDetalhe is true. FSelecao gets the descriptions of the
		/// marked lines for report titles.
		/// </summary>
		private string getWherResPers(bool comDetalhe)
		{
			// The payroll key is placed as a number, through StrToInt. For example, payroll 12
			// with budget units 3 and 5 marked gives "RF.CODIG_FOLHA = 12 and (RF.EMPRE_SERVI in
			// (3, 5))".
			string wher = "RF.CODIG_FOLHA = " + comum.Funcoes.StrToInt(this.folha.Chave.Value.ToString()).ToString();
			this.FSelecao = "";
			bool ehSitFunc = this.rbDet_Setor.Checked || this.rbDet_UOSet.Checked;
			// Without the unit details, only the situation-based options add a condition; an empty
			// detail grid gives the payroll condition alone.
			if ((!comDetalhe && !ehSitFunc) || this.listDetalhes.DataSource == null || this.listDetalhes.Rows.Count == 0)
				return wher;
			int qtdChec = 0;
			// Marked lines are used when temDetChecado says so or when exactly one line is marked;
			// otherwise only the current line counts.
			bool usaMarc = this.temDetChecado(ref qtdChec) || qtdChec == 1;
			string cond = "";
			string lst = "";
			for (int i = 0; i < this.listDetalhes.RowCount; i++) {
				DataGridViewRow lin = this.listDetalhes.Rows[i];
				// A blank OPC value counts as not marked, checked before the cast to bool.
				bool marc = usaMarc ? (!lin.Cells["OPC"].Value.ToString().Equals("") && (bool)lin.Cells["OPC"].Value) : (lin == this.listDetalhes.CurrentRow);
				if (!marc)
					continue;
				string cod = comum.Funcoes.StrToInt(lin.Cells[0].Value.ToString()).ToString();
				// Budget unit with situation matches each marked pair, joined by "or".
				if (this.rbDet_UOSet.Checked)
					cond += (cond.Equals("") ? "" : " or ") + "(RF.EMPRE_SERVI = " + cod + " and RF.SETOR_SERVI = " + comum.Funcoes.StrToInt(lin.Cells[2].Value.ToString()).ToString() + ")";
				else
					lst += (lst.Equals("") ? "" : ", ") + cod;
				// Descriptions go into FSelecao only when more than one line is marked; lines A
				// and B give " - A, B".
				if (usaMarc && qtdChec > 1)
					this.FSelecao += (this.FSelecao.Equals("") ? " - " : ", ") + lin.Cells[this.rbDet_UOSet.Checked ? 3 : 1].Value.ToString();
			}
			// Control units are matched through the budget units that belong to them.
			if (this.rbDet_UC.Checked && !lst.Equals(""))
				cond = "RF.EMPRE_SERVI in (select SECUC.CODIG_SECRE from SECRETARIA SECUC where SECUC.UNCON_SECRE in (" + lst + "))";
			else if (this.rbDet_Secret.Checked && !lst.Equals(""))
				cond = "RF.EMPRE_SERVI in (" + lst + ")";
			else if (this.rbDet_Secao.Checked && !lst.Equals(""))
				cond = "RF.EMPRE_SERVI = " + comum.Funcoes.StrToInt(this.edtCodSecret.Text).ToString() + " and RF.SECAO_SERVI in (" + lst + ")";
			else if (this.rbDet_Setor.Checked && !lst.Equals(""))
				cond = "RF.SETOR_SERVI in (" + lst + ")";
			// With no line chosen, only the payroll condition is returned.
			if (!cond.Equals(""))
				wher += " and (" + cond + ")";
			return wher;
		}

		/// <summary>
		/// With a filter applied the unit fields of the printing tab are locked and the filter is
		/// shown in place of the situation options; without one they follow the detail chosen.
		/// </summary>
		private void habDesbCpoFiltr()
		{
			// taFiltrado decides whether a filter is applied; the printing fields and the
			// situation options follow it.
			bool filt = this.taFiltrado();
			this.edtCodUCImp.Enabled = !filt;
			this.edtDescUCImp.Enabled = !filt;
			this.BtnUC.Enabled = !filt;
			foreach (Control c in this.gbSitFuncImpr.Controls)
				if (c is RadioButton)
					c.Visible = !filt;
			this.lblExibFilImpr.Visible = filt;
			if (filt) {
				this.gbSitFuncImpr.Text = "Filtro aplicado:";
				// A filter without a title is shown as a custom filter.
				this.lblExibFilImpr.Text = this.FTitFiltro.Equals("") ? "Filtro personalizado" : this.FTitFiltro;
			} else {
				this.gbSitFuncImpr.Text = "Selecione a Situação Funcional:";
				this.ajustRB_UC_Vinc();
			}
		}

		/// <summary>
		/// Where pending confirmation is reserved to level 6, automatic updating is too.
		/// </summary>
		private bool bloqAttNiv6()
		{
			return this.FNiv6PendConf;
		}

		/// <summary>
		/// The INSS slip (GPS) is issued only up to competence 09/2022; later the contributions
		/// go through the DCTFWeb.
		/// </summary>
		private bool bloqGuia(bool comMsg)
		{
			// The competence is converted to a number that is compared with 202209; for example,
			// 202210 is blocked and 202209 is not.
			int cpt = comum.Funcoes.StrToInt(frmESocial.getCptNumeric(this.folha.Compet.Value.ToString()));
			bool bloq = cpt > 202209;
			if (bloq && comMsg)
				Funcao.msgErroSimpl("A Guia do INSS (GPS) só é emitida até a competência 09/2022. A partir de 10/2022 o recolhimento é feito pela DCTFWeb!");
			return bloq;
		}

		/// <summary>
		/// Lists the employees whose net pay in the payroll is negative (or zero, when the button
		/// asks for it).
		/// </summary>
		private void verNegativ()
		{
			// Zero values are included only when the button text contains "zerado", which
			// FrmFolhaShown sets for one CNPJ.
			bool comZerado = this.btnVerNegat.Text.Contains("zerado");
			// Filtered: @p0 is the payroll; otherwise getWherResPers gives the whole condition.
			string wher = this.taFiltrado() ? "RF.CODIG_FOLHA = @p0 and " + this.FWherAux : this.getWherResPers(true);
			// Only the filtered condition has a @p0 parameter, so the unfiltered one gets an empty
			// parameter list.
			object[] vlrs = this.taFiltrado() ? new object[] { comum.Funcoes.StrToInt(this.folha.Chave.Value.ToString()) } : new object[0];
			string sql = "select RF.CODIG_VINCU, S.NOMES_SERVI, IT.TIPO_EVENT, sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT " +
				"join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
				"join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
				"join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO " +
				"join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
				"join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR where " + wher +
				" group by RF.CODIG_VINCU, S.NOMES_SERVI, IT.TIPO_EVENT order by S.NOMES_SERVI, RF.CODIG_VINCU";
			utils.inicParada("AGUARDE, verificando os valores líquidos...");
			DataTable tblLiq = utils.getTblParam(sql, vlrs);
			DataTable tblNegat = new DataTable();
			tblNegat.Columns.Add("MATRICULA");
			tblNegat.Columns.Add("NOME");
			tblNegat.Columns.Add("VALOR");
			string matrAnt = "", nomeAnt = "";
			double liq = 0;
			// Rows come grouped by registration, one total per item type, and a change of
			// registration closes the previous one. For example, V 1,000.00 and D 1,200.00 give a
			// net of -200.00, which is listed. Every type other than "V" is subtracted.
			foreach (DataRow dr in tblLiq.Rows) {
				if (!matrAnt.Equals("") && !matrAnt.Equals(dr["CODIG_VINCU"].ToString())) {
					// Rounding to two decimals lets a net like 0.001 count as zero.
					if (liq < 0 || (comZerado && Math.Round(liq, 2) == 0))
						tblNegat.Rows.Add(matrAnt, nomeAnt, liq.ToString("n"));
					liq = 0;
				}
				double vlr = comum.Funcoes.StrToCurr(dr["TOTAL"].ToString());
				liq += dr["TIPO_EVENT"].ToString().Equals("V") ? vlr : -vlr;
				matrAnt = dr["CODIG_VINCU"].ToString();
				nomeAnt = dr["NOMES_SERVI"].ToString();
			}
			// The last registration is checked after the loop, since no later row closes it.
			if (!matrAnt.Equals("") && (liq < 0 || (comZerado && Math.Round(liq, 2) == 0)))
				tblNegat.Rows.Add(matrAnt, nomeAnt, liq.ToString("n"));
			tblLiq.Dispose();
			utils.finalParada();
			if (tblNegat.Rows.Count > 0) {
				// The three numbers give the column widths of the result window.
				frmExibCons frm = new frmExibCons(comZerado ? "Valores negativos ou zerados" : "Valores Negativos", tblNegat, 570, new int[] { 20, 40, 19 });
				frm.ShowDialog();
				frm.Dispose();
			} else
				MessageBox.Show("Não foi encontrado funcionário com valor líquido negativo" + (comZerado ? " ou zerado" : "") + "!!!", "Folha de Pagamento");
			tblNegat.Dispose();
		}
		#endregion

		#region Servidores da folha
		/// <summary>
		/// Adds a registration to the payroll and processes it at once. The registration is chosen
		/// in the lookup, must not already be in the payroll and must exist, and an inactive one
		/// needs confirmation. It is processed by processNEW with summary key 0 or, on the old
		/// model, by Folha.Processar followed by ajustMultVincIndiv. The list is then rebuilt and
		/// positioned on it.
		/// </summary>
		private void BtnIncFuncClick(object sender, EventArgs e)
		{
			if (!this.btnIncFunc.Enabled || Funcao.chavNula(this.folha))
				return;
			Servidor objServ = new Servidor();
			// The lookup leaves the registration empty when nothing is chosen.
			objServ.Consultar("");
			string matric = objServ.Matricula.Value.ToString();
			objServ = null;
			if (matric.Equals(""))
				return;
			// A registration already in the payroll is not added again; the list is moved to it
			// instead.
			bool jaTem = utils.getTblParam("select CODIG_RESUM from RESUMO_FOLHA where CODIG_FOLHA = @p0 and CODIG_VINCU = @p1",
				comum.Funcoes.StrToInt(this.folha.Chave.Value.ToString()), matric).Rows.Count > 0;
			if (jaTem) {
				Funcao.msgErroSimpl("A matrícula " + matric + " já consta nessa folha!");
				this.posFunc(matric);
				return;
			}
			ServiVincul sv = new ServiVincul();
			sv.CodVincul.Value = matric;
			if (!sv.setVlrObjChave())
				return;
			// Only situation "1" is added without asking, and the default answer is "No".
			if (!sv.Situacao.Value.ToString().Equals("1"))
				if (MessageBox.Show("A matrícula " + matric + " não está ativa. Deseja incluí-la na folha assim mesmo?", "Folha de Pagamento",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					return;
			this.lblLivre.ForeColor = Color.Red;
			Application.DoEvents();
			// The cached calculation data is cleared before and after processing.
			this.limpTempProcFol();
			if (this.taLiberProcNew(0)) {
				string msgErro = "";
				// Summary key 0 is passed, since the registration has no summary in this payroll
				// yet.
				processNEW(this.folha, sv, 0, false, ref msgErro, false, false);
				if (!msgErro.Equals(""))
					Funcao.msgErroSimpl("Erro no processamento da matrícula " + matric + ": " + msgErro);
			} else {
				sv.iniciaTblVar();
				this.folha.Processar(sv, null, null, null, null, true);
				this.ajustMultVincIndiv(matric);
			}
			this.limpTempProcFol();
			this.lblLivre.ForeColor = Color.Green;
			// FMudTela1 makes posFunc rebuild the list so the new employee appears.
			this.FMudTela1 = true;
			this.posFunc(matric);
		}

		/// <summary>
		/// Removes the current employee from the payroll or, with a transfer payroll defined
		/// (BtnDefFolTrans), moves the summary to it.
		/// </summary>
		private void BtnExcFuncClick(object sender, EventArgs e)
		{
			if (!this.btnExcFunc.Enabled || this.listFunc.CurrentRow == null)
				return;
			this.listFunc.Focus();
			string matric = this.listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
			ResumoFolha res = new ResumoFolha();
			res.Chave.Value = this.listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString();
			if (!res.setVlrObjChave())
				return;
			// The transfer path is taken only when a transfer payroll is set and it is not the
			// current payroll.
			if (this.FChavFolTransf > 0 && !this.folha.Chave.Value.ToString().Equals(this.FChavFolTransf.ToString())) {
				bool jaTem = utils.getTblParam("select CODIG_RESUM from RESUMO_FOLHA where CODIG_FOLHA = @p0 and CODIG_VINCU = @p1",
					this.FChavFolTransf, matric).Rows.Count > 0;
				if (jaTem) {
					Funcao.msgErroSimpl("A matrícula " + matric + " já consta na folha de destino!");
					return;
				}
				if (MessageBox.Show("Deseja mesmo mover o servidor " + this.listFunc.CurrentRow.Cells["NOMES_SERVI"].Value.ToString() + " para a folha de destino?",
					"Folha de Pagamento", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
					// Moving only changes the payroll key of the summary, so its items go with it.
					res.ChavFol.Value = this.FChavFolTransf.ToString();
					res.alterar();
					this.carrListFunc(null);
				}
			} else {
				// Deleting needs frmLogin.Autoriza to approve the summary first.
				if (!frmLogin.Autoriza(res, 4))
					return;
				if (MessageBox.Show("Deseja mesmo excluir o servidor " + this.listFunc.CurrentRow.Cells["NOMES_SERVI"].Value.ToString() + " da folha?",
					"Folha de Pagamento", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
					bool temWC = false, temFerias = false;
					// The flags come from the items in memory, which belong to the current
					// employee; with no items loaded, both stay false.
					if (this.dsItemRes != null) {
						temWC = utils.getLinhaTBL(this.dsItemRes.Tables[0], "EVVIN_TIPEV", "41") != null;
						temFerias = utils.getLinhaTBL(this.dsItemRes.Tables[0], "EVVIN_TIPEV", "18") != null ||
							utils.getLinhaTBL(this.dsItemRes.Tables[0], "EVVIN_TIPEV", "23") != null;
					}
					this.folha.exclResFolha(res, temWC, temFerias, this.FCadPend);
					this.carrListFunc(null);
				}
			}
			res = null;
		}

		/// <summary>
		/// Finds an employee in the list by registration or part of the name.
		/// </summary>
		private void BtnLocFuncClick(object sender, EventArgs e)
		{
			this.tabControl1.SelectedTab = this.tabAlterfolha;
			if (this.listFunc.Rows.Count == 0)
				return;
			string txt = utils.inputQuery("Informe a matrícula ou parte do nome:", "", false).Trim().ToUpper();
			if (txt.Equals(""))
				return;
			// The search starts after the current row and wraps around. With 10 rows and row 9
			// current it starts at row 0 ((10 + 0) % 10).
			int ini = this.listFunc.CurrentRow == null ? 0 : this.listFunc.CurrentRow.Index + 1;
			for (int n = 0; n < this.listFunc.Rows.Count; n++) {
				DataGridViewRow lin = this.listFunc.Rows[(ini + n) % this.listFunc.Rows.Count];
				// The registration must match exactly, while the name only has to contain the
				// text; both sides are upper-cased.
				if (lin.Cells["CODIG_VINCU"].Value.ToString().ToUpper().Equals(txt) ||
					lin.Cells["NOMES_SERVI"].Value.ToString().ToUpper().Contains(txt)) {
					this.listFunc.CurrentCell = lin.Cells["NOMES_SERVI"];
					this.listFunc.Focus();
					return;
				}
			}
			MessageBox.Show("Servidor não localizado na listagem!!!", "Folha de Pagamento");
		}

		/// <summary>
		/// Opens the current employee's link (fixed events, position, bank) and reloads the items.
		/// </summary>
		private void BtnManVincClick(object sender, EventArgs e)
		{
			if (this.listFunc.CurrentRow == null)
				return;
			ServiVincul sv = new ServiVincul();
			sv.CodVincul.Value = this.listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
			if (!sv.setVlrObjChave())
				return;
			// The link form gets the link, the person key, the payroll date and the payroll key.
			frmServiVincul frm = new frmServiVincul(sv, comum.Funcoes.StrToInt(sv.ChavServi.Value.ToString()),
				comum.Funcoes.StrToDate(this.folha.Data.Value.ToString()), comum.Funcoes.StrToInt(this.folha.Chave.Value.ToString()));
			frm.ShowDialog();
			frm.Dispose();
			sv = null;
			this.FMudTela1 = true;
			// The items are reread from the database after the link form closes, and the employee
			// list is marked to be rebuilt.
			this.carrListEvtos(true, "-1");
		}

		/// <summary>
		/// After an employee is recalculated the old way, his other active links in the payroll
		/// are recalculated too, as in the payroll processing.
		/// </summary>
		private void ajustMultVincIndiv(string matric)
		{
			ServiVincul sv = new ServiVincul();
			sv.CodVincul.Value = matric;
			if (!sv.setVlrObjChave())
				return;
			// The payroll's other-links table is prepared and the cached TEM2VINCU variable is
			// dropped, so tem2Vinc works it out again.
			this.folha.setTblOutVinc();
			sv.remVlrVar("TEM2VINCU");
			if (EventPadrao.tem2Vinc(sv)) {
				frmServiVincul.procOutVinc(comum.Funcoes.StrToInt(sv.ChavServi.Value.ToString()), comum.Funcoes.StrToInt(this.folha.Chave.Value.ToString()), sv.CodVincul.Value.ToString(), false);
				frmServiVincul.procOutVinc(comum.Funcoes.StrToInt(sv.ChavServi.Value.ToString()), comum.Funcoes.StrToInt(this.folha.Chave.Value.ToString()), sv.CodVincul.Value.ToString(), false);
			}
			sv = null;
		}

		/// <summary>
		/// Opens the termination register of the current employee.
		/// </summary>
		private void abreRescisao()
		{
			if (this.listFunc.CurrentRow == null)
				return;
			Rescisao resc = new Rescisao();
			// The termination is looked up by the summary of the current row.
			resc = resc.getRescisao(this.listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString(), false);
			frmRescisao frm = new frmRescisao(resc, false);
			frm.ShowDialog();
			frm.Dispose();
			resc = null;
			// Items are reread because the termination may have changed them.
			this.carrListEvtos(true, "-1");
		}
		#endregion

		#region Cópia e log
		/// <summary>
		/// Copies the payroll, with its summaries and items, to a new payroll with another date.
		/// </summary>
		private void efetCopiFolha()
		{
			// The suggested date is the bank date; an invalid date ends the copy.
			string dtTxt = utils.inputQuery("Informe a data da nova folha:", Funcao.getData(this.folha.ExecBco).ToString("dd/MM/yyyy"), false);
			if (!Funcao.valData(dtTxt))
				return;
			DateTime dtNova = comum.Funcoes.StrToDate(dtTxt);
			if (MessageBox.Show("Deseja mesmo criar uma cópia da folha \"" + this.folha.Titulo.Value.ToString() + "\" com a data " + dtNova.ToString("dd/MM/yyyy") + "?",
				"Folha de Pagamento", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				return;
			SYRELINClassBD novaFol = new Folha();
			Folha folAtu = new Folha();
			folAtu.Chave.Value = this.folha.Chave.Value.ToString();
			if (!folAtu.setVlrObjChave())
				return;
			// Every field is copied by position; key, date, competence, status, payment date and
			// title are then replaced. For example, the date 05/03/2024 gives the competence
			// "032024".
			for (int i = 0; i < folAtu.Campos.Length; i++)
				novaFol.Campos[i].Value = folAtu.Campos[i].Value;
			int chavNova = infoBD.getSequencial(((Folha)novaFol).Chave);
			((Folha)novaFol).Chave.Value = chavNova;
			((Folha)novaFol).Data.Value = dtNova.ToString("dd/MM/yyyy");
			((Folha)novaFol).Compet.Value = dtNova.ToString("MMyyyy");
			((Folha)novaFol).Status.Value = "1";
			((Folha)novaFol).DtPgto.Value = "";
			((Folha)novaFol).Titulo.Value = frmCadFolha.getTitFolha(dtNova, folAtu.Tipo.Value.ToString());
			// If the payroll insert fails, nothing else is copied.
			if (!novaFol.inserir())
				return;
			utils.inicParada("AGUARDE, copiando a folha...");
			// The logged user of the connection is saved before the inserts and put back after
			// them.
			int temUsuLog = this.folha.ExecBco.UsuarLog;
			DataTable tblRes = utils.getTblParam("select * from RESUMO_FOLHA where CODIG_FOLHA = @p0", comum.Funcoes.StrToInt(folAtu.Chave.Value.ToString()));
			foreach (DataRow linRes in tblRes.Rows) {
				// Cancelling stops the copy; summaries already copied stay in the new payroll.
				if (utils.cancParada(tblRes.Rows.Count, true))
					break;
				SYRELINClassBD res = new ResumoFolha();
				Funcao.setValueClassBD(ref res, linRes);
				int chavResNova = infoBD.getSequencial(((ResumoFolha)res).Chave);
				((ResumoFolha)res).Chave.Value = chavResNova;
				((ResumoFolha)res).ChavFol.Value = chavNova;
				res.State = Tipos.State.dsInsert;
				// A summary that fails to insert is skipped along with its items.
				if (!res.inserir())
					continue;
				DataTable tblIt = utils.getTblParam("select * from ITENS_RESUMO where CODIG_RESUM = @p0", comum.Funcoes.StrToInt(linRes["CODIG_RESUM"].ToString()));
				foreach (DataRow linIt in tblIt.Rows) {
					SYRELINClassBD it = new ItemFolha();
					Funcao.setValueClassBD(ref it, linIt);
					((ItemFolha)it).ChavResumo.Value = chavResNova;
					it.State = Tipos.State.dsInsert;
					it.inserir();
				}
				tblIt.Dispose();
			}
			tblRes.Dispose();
			this.folha.ExecBco.UsuarLog = temUsuLog;
			utils.finalParada();
			// The exercise changes to the new date's year, so the copy appears in the list and
			// becomes current.
			if (dtNova.Year != this.edtExercicio.Value)
				this.edtExercicio.Value = dtNova.Year;
			this.carrListFolha();
			utils.posDGV(this.listFolhas, "CODIG_FOLHA", chavNova.ToString());
		}

		/// <summary>
		/// Starts the calculation log of the registration: the log kept in memory is cleared and
		/// an empty table is returned for it.
		/// </summary>
		private DataTable getInicTblLog(string matric)
		{
			// The in-memory log entry named by getTitLog13 is emptied; the returned table is named
			// "LOG_" plus the registration and has no columns.
			infoBD.frmPrin.addXMLMemor(Folha.getTitLog13(), "");
			DataTable tbl = new DataTable();
			tbl.TableName = "LOG_" + matric;
			return tbl;
		}

		/// <summary>
		/// Shows the calculation log of the 13th salary or of the vacation.
		/// </summary>
		private void exibTblLog(DataTable tabLog, bool ehFerias)
		{
			// A missing or empty log only shows a message.
			if (tabLog == null || tabLog.Rows.Count == 0) {
				MessageBox.Show("Não há log de cálculo para o servidor!!!", "Folha de Pagamento");
				return;
			}
			string titulo = ehFerias ? "LOG DE CÁLCULO DE FÉRIAS" : "LOG DE CÁLCULO DO 13º";
			if (this.listFunc.CurrentRow != null)
				titulo += " - " + this.listFunc.CurrentRow.Cells["NOMES_SERVI"].Value.ToString();
			frmCargo.exbRelFunc(tabLog, titulo);
		}

		/// <summary>
		/// Number with a dot as decimal separator and no thousands separator ("1.234,5" gives
		/// "1234.50"), for text files.
		/// </summary>
		private static string getNrSoPonto(string numero)
		{
			// The invariant culture always uses a dot, whatever the regional settings, and "0.00"
			// rounds to two decimals without grouping; 1234.5 gives "1234.50".
			return comum.Funcoes.StrToCurr(numero).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		}
		#endregion
	} // fim da classe 
} // fim da namespace 
