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
			this.btnEnvFixo.Enabled = false;
			this.folha.State = Tipos.State.dsBrowse;
			// A non-null tblAtuaEvt marks a background refresh. In that case the cursor and the
			// focus are left alone, so the user's work is not interrupted.
			if (this.tblAtuaEvt == null) {
				this.Cursor = Cursors.WaitCursor;
			}
			string extracted_string;
			bool atuaLiq = false;
			// The code "-1" means "use the current employee row". Only then are the fixed-event
			// marks and the net refresh (atuaLiq) set up; an explicit code loads items without
			// them.
			if ((this.listFunc.Rows.Count > 0) && codResum.Equals("-1")) {
				// se codRessum for = -1 entao procura valores em listFunc
				codResum = this.listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString();
				this.cbFuncPendConf.Checked = this.listFunc.CurrentRow.Cells["PENDE_SERVI"].Value.ToString().Equals("1");
				atuaLiq = true;
			} else {
				this.cbFuncPendConf.Checked = false;
			}
			if (this.tblAtuaEvt == null) {
				this.listFunc.Focus();
			}
			if (doBD) {
				// traz a query buscando ITENS_RESUMO, iram juntar RESUMO_FOLHA, tipo evento
				extracted_string = "select IT.*, RF.CODIG_VINCU, TP.*, RPM.FORMU_RPMEV from " + "ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join " + "TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RPM_EVENTO RPM on " + "TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where IT.CODIG_RESUM = '" + codResum.Replace("'", "''") + "' " + "order by IT.TIPO_EVENT desc, IT.CODIG_EVENT";
				this.dsItemRes = infoBD.ObjConexao.getDataSet(extracted_string, ref infoBD.Conn);
				if (atuaLiq) {
					// add a query num evento fixo
					extracted_string = "select EV.CODIG_EVENT from EVEN_FIXO EV where EV.CODIG_VINCU = '" + this.listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString().Replace("'", "''") + "'";
					System.Data.DataSet query_fixo = infoBD.ObjConexao.getDataSet(extracted_string, ref infoBD.Conn);
					// The FIXO column is added only on this path. The grid setup below therefore
					// checks whether the column exists before showing it.
					this.dsItemRes.Tables[0].Columns.Add("FIXO");
					// adiciona uma coluna em dsItemRes chamada FIXO
					foreach (System.Data.DataRow extracted_name in this.dsItemRes.Tables[0].Rows) {
						// faz um laco e vai lendo uma tupla por rodada 
						DataRow util_teste = utils.getLinhaTBL(query_fixo.Tables[0], "CODIG_EVENT", extracted_name["CODIG_EVENT"].ToString());
						// An item is marked fixed when its event is in EVEN_FIXO for this
						// employee's matricula, or when its linked event type is 10, even without
						// a fixed-event row.
						if (util_teste != null || extracted_name["EVVIN_TIPEV"].ToString().Equals("10")) {
							extracted_name["FIXO"] = "X";
						}
					}
					query_fixo.Dispose();
					query_fixo = null;
				}
			}
			// When doBD is false, the table already loaded in dsItemRes is rebound. It must have
			// been filled by an earlier call, or this line throws.
			listEvent.DataSource = dsItemRes.Tables[0];
			// Every column is hidden first, so only the columns set up below appear, whatever
			// TIP.* and RPM columns the join brings in.
			for (int i = 0; i < listEvent.Columns.Count; i = i + 1) {
				// esconde todas as colunas da lista
				listEvent.Columns[i].Visible = false;
			}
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
			listEvent.Columns["TIPO_EVENT"].DisplayIndex = 2;
			listEvent.Columns["DESCR_TIPEV"].Visible = true;
			listEvent.Columns["DESCR_TIPEV"].DisplayIndex = 3;
			listEvent.Columns["DESCR_TIPEV"].HeaderText = "DESCRIÇÃO";
			listEvent.Columns["DESCR_TIPEV"].Width = 125;
			listEvent.Columns["QUANT_EVENT"].Visible = true;
			listEvent.Columns["QUANT_EVENT"].HeaderText = "REF";
			listEvent.Columns["QUANT_EVENT"].Width = 50;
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
			// The state is set to Load only after the grid is rebound. The CellEnter handlers skip
			// their work while the state is Browser, so binding does not fire them again.
			this.folha.State = Tipos.State.dsLoad;
			atuaEdits(); // funcao que atualiza os campos da folha como DAT_GERAC, DAT_CREDT, CODIG_BCO, AGENC_FOLHA, N_CONTA_FOLHA, OBS_PAGTO
			// caso existam funcionarios, bloqueia ou libera os itens conforme a pendencia de conferencia
			if (this.listFunc.Rows.Count > 0) {
				// entao, bloqueia os editais da tabela para o usuario
				bloqDesbItem(this.listFunc.CurrentRow.Cells["PENDE_SERVI"].Value.ToString().Equals("2") || !this.btnIncFunc.Enabled);
			}
			if (this.tblAtuaEvt == null) {
				this.Cursor = Cursors.Default;
			}
		}

		private void atuaEvtDest(string matricOrig)
		{
			this.folha.setTblVincDest();
			int qtd = 0;
			string ret = infoBD.frmPrin.getXMLMemor(Folha.getNomVarSVDest(), ref qtd);
			if (!ret.Equals("")) {
				// var contendo valor
				ResumoFolha resFin;
				DataSet ds = comum.Funcoes.getDsXML(ret);
				// mantem no dataset apenas as linhas da matricula de origem
				Folha.remFiltTbl("MATRI_ORIGE <> '" + matricOrig + "'", ds.Tables[0]);
				foreach (DataRow row in ds.Tables[0].Rows) {
					// percorre as matriculas de destino
					resFin = new ResumoFolha();
					// busca o resumo da matricula de destino
					resFin = resFin.getResumo(comum.Funcoes.StrToInt(this.folha.Chave.Value.ToString()), row["MATRI_DESTI"].ToString());
					// verifica se a chave do ResumoFolha eh nula
					if (!Funcao.chavNula(resFin)) {
						this.folha.procVincDest(row["MATRI_DESTI"].ToString(), comum.Funcoes.StrToInt(resFin.Chave.Value.ToString()));
					}
					resFin = null;
				}
				ds.Dispose();
				ds = null;
			}
		}
		
		public void atuaEvent(string codVinc, string chavResum, bool carrLisEvt, Folha folAtiv)
		{
			if (!FThreadAtt) {
				this.lblLivre.ForeColor = Color.Red;
				Application.DoEvents();
			}
			ResumoFolha rs = new ResumoFolha();
			rs.Chave.Value = chavResum;
			rs.setVlrObjChave();
			rs.ObjFolha = folAtiv;
			// A summary whose pending flag is "2" is locked, so it is left exactly as stored: no
			// queue, no recalculation and no relist. The status label is not reset to green on
			// this early return.
			if (rs.Pendente.Value.ToString().Equals("2")) {
				rs = null;
				return;
			}
			bool foiTratThread = false;
			// With threaded updating on, a call that also wants the list reloaded is only queued
			// through addRFFilaAtua. The queue handles it later, and the synchronous recalculation
			// and the final relist below are both skipped.
			if (this.FThreadAtt) {
				if (carrLisEvt) {
					this.addRFFilaAtua(chavResum, codVinc);
					foiTratThread = true;
				}
			}
			if (!foiTratThread) {
				ServiVincul sv = new ServiVincul();
				sv.CodVincul.Value = codVinc;
				sv.setVlrObjChave();
				if (this.FTemESocEnv) {
					frmRescisao.aplicRetESocial(sv, this.folha.Compet.Value.ToString().Insert(2, "/"), false);
				}
				string msgOut;
				// When the new processing path is allowed for this summary, processNEW does the
				// whole recalculation and the method returns here. The ItemFolha path below runs
				// only when that check fails.
				if (this.taLiberProcNew(comum.Funcoes.StrToInt(chavResum))) {
					msgOut = "";
					processNEW(this.folha, sv, comum.Funcoes.StrToInt(chavResum), false, ref msgOut, false, false);
					if (Empresa.Cnpj.Equals("05105283000150")) {
						this.atuaEvtDest(codVinc);
					}
					this.carrListEvtos(true, "-1");
					this.lblLivre.ForeColor = Color.Green;
					sv = null;
					return;
				}
				// Read before iniciaTblVar resets the variables. A non-principal link later sends
				// its other links through procOutVinc.
				bool servVincPrinci = sv.EhVincPrinc.Value.ToString().Equals("1");
				sv.iniciaTblVar();
				ItemFolha iFol = new ItemFolha();
				iFol.ChavResumo.Value = chavResum;
				iFol.Vincul = sv;
				iFol.Matricula.Value = sv.CodVincul.Value;
				if (dsItemRes != null) {
					iFol.TblComEvt = this.dsItemRes.Tables[0];
				} else {
					iFol.TblComEvt = folAtiv.getTblITem(chavResum, "");
				}
				iFol.Compet = folAtiv.Compet.Value.ToString();
				iFol.TpFolha = folAtiv.Tipo.Value.ToString()[0];
				iFol.FolRecibo = folAtiv.SubTipo.Value.ToString().Equals("3");
				// A receipt sheet (subtype "3") has its event table adjusted before Atualiza, so
				// the recalculation sees the receipt layout.
				if (iFol.FolRecibo) {
					// folha de recibo, ajusta a tabela de eventos
					folAtiv.AjuTblEvtRec(null, iFol.TblComEvt, chavResum);
				}
				iFol.AtAut = true;
				iFol.EhCompl = true;
				iFol.ResFolha = rs;
				iFol.Atualiza(true, true);
				if (!servVincPrinci) {
					frmServiVincul.procOutVinc(comum.Funcoes.StrToInt(sv.ChavServi.Value.ToString()), comum.Funcoes.StrToInt(rs.ChavFol.Value.ToString()), sv.CodVincul.Value.ToString(), false);
				}
				if (Empresa.Cnpj.Equals("05105283000150")) {
					this.atuaEvtDest(codVinc);
				}
				// getVlrVar can return null when the variable was never set. That case is treated
				// like any value other than "1", and no second pass runs.
				string tem_vlrNomliq = sv.getVlrVar("TEM_VLLQ");
				if (tem_vlrNomliq != null) {
					if (tem_vlrNomliq.Equals("1")) {
						// The second pass runs when TEM_VLLQ is "1". It uses false for the second
						// argument, apparently so the nominal-net items set by the first pass are
						// recalculated again.
						iFol.Atualiza(true, false);
					}
				}
				iFol = null;
				rs = null;
				sv = null;
			}
			if (carrLisEvt && !foiTratThread) {
				if (this.dsItemRes != null) {
					bool atEventos = false;
					// The list is requeried from the database only when an item linked to event
					// type 23 is present. Otherwise the items already loaded are just rebound.
					DataRow foto = utils.getLinhaTBL(this.dsItemRes.Tables[0], "EVVIN_TIPEV", "23");
					if (!atEventos) {
						atEventos = (foto != null);
					}
					foto = null;
					// atualiza a lista de eventos da folha
					this.carrListEvtos(atEventos, "-1");
				}
			}
			this.lblLivre.ForeColor = Color.Green;
			Application.DoEvents();
		}
		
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
		
		private bool temIPM()
		{
			int cont = 0;
			string varTexto = "select count(CODIG_VINCU) from SERVI_VINCU where " +
				"TPPRE_VINCU = '2'";
			System.Data.DataSet dsX = infoBD.ObjConexao.getDataSet(varTexto,
				ref infoBD.Conn);
			// A count query always returns one row. The check just guards the parse. When parsing
			// fails, cont stays 0 and the result is false.
			if (dsX.Tables[0].Rows.Count > 0) {
				int.TryParse(dsX.Tables[0].Rows[0][0].ToString(), out cont);
			}
			dsX.Dispose();
			dsX = null;
			return cont > 0;
		}
		
		private void limpTempProcFol()
		{
			try {
				infoBD.recupCodUsuarLog();
				if (infoBD.frmPrin.RPMSimpDS != null) {
					// Only the "GERAL" entry is cleared before the whole list is dropped. Any
					// exception, including a missing entry, is swallowed so the form still opens.
					RpmSimpDataset cs = infoBD.frmPrin.RPMSimpDS.Find(RpmSimpDataset => RpmSimpDataset.Nome.Equals("GERAL"));
					cs.limpaTudo();
					cs = null;
					infoBD.frmPrin.RPMSimpDS = null;
				}
			} catch {
			}
		}
		
		private void limpTempProcVinc(string matric)
		{
			try {
				if (infoBD.frmPrin.RPMSimpDS != null) {
					infoBD.frmPrin.RPMSimpDS.RemoveAll(RpmSimpDataset => RpmSimpDataset.Nome.Equals(matric));
				}
			} catch {
			}
		}
		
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
				// Only CPFs with more than one active matricula (situation not "2", position not
				// 999999) are kept. For example, a CPF with 3 such matriculas gives the row (cpf,
				// "3").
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
				utils.cancParada(ds.Tables[0].Rows.Count, false);
				// Rows are ordered by CODIG_FOLHA, so each sheet is loaded only once for its run
				// of consecutive rows. A row from another sheet replaces folAtiv.
				if (!folAtiv.Chave.Value.ToString().Equals(linha["CODIG_FOLHA"].ToString())) {
					folAtiv = new Folha();
					folAtiv.Chave.Value = linha["CODIG_FOLHA"].ToString();
					folAtiv.setVlrObjChave();
				}
				vinc = new ServiVincul();
				vinc.CodVincul.Value = linha["CODIG_VINCU"].ToString();
				vinc.setVlrObjChave();
				// The last argument, true, sets this call apart from the normal recalculation in
				// atuaEvent. It is used for every summary whose BASE_INSS is negative.
				processNEW(folAtiv, vinc, comum.Funcoes.StrToInt(linha["CODIG_RESUM"].ToString()), false, ref retImp, false, true);
				vinc = null;
			}
			folAtiv = null;
			vinc = null;
			ds.Dispose();
			this.Enabled = true;
			utils.finalParada();
		}
		
		private void FrmFolhaShown(object sender, EventArgs e)
		{
			this.rbDet_UOSet.Left = this.rbDet_Secret.Left; // pois no designer nao deixa setar ambos com esse valor
			this.FEhProcessN = utils.getCfgExtra("PROCFOLNEW", -1, "2").Equals("1");
			// On that one host the user is asked, and the answer overrides the PROCFOLNEW setting
			// for this session.
			if (System.Net.Dns.GetHostName().Equals("devhost.example")) {
				if (MessageBox.Show("Deseja manter a variavel de processamento/atualizacao" + " no modelo novo?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
					this.FEhProcessN = true;
				} else {
					this.FEhProcessN = false;
				}
			}
			this.limpTempProcFol(); // remove as formas, quando usa a classe DLL
			if (Empresa.CnpjPrinc.Equals("22980999000115")) {
				// ajusta o texto do botao de arquivo de integracao
				this.btnArqIntegr.Text = "Gerar arquivo de Integração com a Contabilidade ou Planilha Excel para a SEMED";
			}
			this.FEvtoWebC = TipoEvento.getEvByEvVinc(41);
			this.btnGerExcel.Text = "Enviar ao Servidor WEB";
			this.lblExecWord.Height = this.listEvent.Height * 2;
			if (Empresa.CnpjPrinc.Equals("05421300000168")) {
				this.btnVerNegat.Text = "Buscar valor negativo ou zerado na folha";
			}
			frmPrincipal.limpFiltCompl();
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
			if (utils.getCfgExtra("MODCC_BR", -1, "1").Equals("2")) {
				this.btnMsgGrande.Visible = true;
				this.btnSalvMens.Visible = false;
				this.edtMens1.Visible = false;
				this.edtMens2.Visible = false;
			}
			this.FTemIPM = this.temIPM();
            frmGfip.forcAttCpGf();
            // rbDet_Setor is read before carrListFolha because the list is built according to the
            // grouping chosen. The UC option is cleared so that two groupings cannot be checked at
            // once.
            this.rbDet_Setor.Checked = utils.getVlrConfig(Application.StartupPath, "PorSetor", "2").Equals("1");
			this.edtExercicio.Value = decimal.Parse(utils.getCfgPess("UltExerc", Funcao.getData(this.folha.ExecBco).ToString("yyyy")));
			int.TryParse(utils.getVlrConfig(Application.StartupPath, "UnContr", "1"), out this.FUltUC);
			this.ajustRB_UC_Vinc();
			if (this.rbDet_Setor.Checked) {
				this.rbDet_UC.Checked = false;
				this.carrListFolha(); // metodo privado
			} else {
				this.carrListFolha(); // metodo privado
			}
			utils.posDGV(this.listFolhas, "CODIG_FOLHA", utils.getCfgPess("UltFolha", this.folha.Chave.Value.ToString()));
			this.BefCliEnt += new frmPadrao.BefCliEntEventHandler(this.clicEntDGV);
			this.edtDatGerac.Text = Funcao.getData(this.folha.ExecBco).ToString("dd/MM/yyyy");
			this.edtDatCredt.Text = Funcao.getData(this.folha.ExecBco).AddDays(1).ToString("dd/MM/yyyy");
			// chama classe configuracao para colocar o valor em ATIVO_EVENT para 1 , caso estiver NULL
			Configuracao config = new Configuracao();
			config.Chave.Value = 1;
			// The update runs before setVlrObjChave. It changes only EVEN_FIXO rows, so reading
			// the configuration afterwards is not affected. Later fixed-event reads never see a
			// null ATIVO_EVENT.
			config.ExecBco.alterBD("update EVEN_FIXO EF set EF.ATIVO_EVENT = '1' where EF.ATIVO_EVENT is null");
			config.setVlrObjChave();
			this.edtMens1.Text = config.Mens1.Value.ToString();
			this.edtMens2.Text = config.Mens2.Value.ToString();
			this.btnSalvMens.Enabled = false;
			config = null;
			this.rbImp_Graf.Checked = utils.getVlrConfig(Application.StartupPath, "TpImpres", "1").Equals("2");
			this.chBxUtFilPagIn.Checked = utils.getCfgPess("MantConfIni", "2").Equals("1");
			this.FThreadAtt = utils.getCfgExtra("ThrAttFol", -1, "2").Equals("1");
			// This unconditionally overrides the MantConfIni value read two lines above.
			this.chBxUtFilPagIn.Checked = true;
			this.ChBxBuscCadast.Checked = utils.getCfgExtra("CHBXBUSCCTAAD", -1, "2").Equals("1");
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
			this.FCadPend = utils.getCfgExtra("FUNCPEND", -1, "2").Equals("1");
			this.FLibAgSemCta = utils.getCfgExtra("PERM_AG_SEMCTA", -1, "2").Equals("1");
			this.FOpcMatr037 = utils.getCfgExtra("MATR_037", -1, "2");
			if (Empresa.Cnpj.Equals("01613321000124") || Empresa.Cnpj.Equals("22981153000108")) {
				this.FOpcMatr037 = "1";
			}
			this.FNiv6PendConf = Empresa.CnpjPrinc.Equals("22941355000118");
			this.FCpoRodapExt = "";
			string varTexto = "select CAMPO_CAMPO from CAMPO_EXTRA where TABEL_CAMPO = 'SERVI_VINCU' " +
				"and DESCR_CAMPO = 'RODAPE_FOLHA'";
			System.Data.DataSet ds = infoBD.ObjConexao.getDataSet(varTexto,
				ref infoBD.Conn);
			if (ds.Tables[0].Rows.Count > 0) {
				this.FCpoRodapExt = ds.Tables[0].Rows[0][0].ToString();
			}
			ds.Dispose();
			// The per-CPF sequence table is built only for option "3". It is null otherwise.
			if (this.FOpcMatr037.Equals("3")) {
				this.FTblSeq037 = getTblSeq037();
			}
			this.Height = 600;
			// pegando matricula em var
			string matr = infoBD.frmPrin.getVlrVar("FOLHA_MATR_LOC");
			// A matricula left in the main form's variables opens this form on that employee once.
			// The variable is then removed, so the next open does not jump there again.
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
			if (this.bloqAttNiv6()) {
				if (infoBD.ObjConexao.NivUsuar < 6) {
					this.chBxAtAut.Text += " (Apenas nivel 6)";
				}
			}
			this.verVincSConf();
			// This runs on every opening. The form stays disabled under the wait screen until all
			// negative bases are reprocessed.
			this.ajusBaseErro();
		}
		
		private void ajustSitFunc()
		{
			if (this.FTblSitFunc == null) {
				this.FTblSitFunc = new DataTable();
				this.FTblSitFunc.Columns.Add("CODIGO");
				this.FTblSitFunc.Columns.Add("DESCRICAO");
			} else {
				this.FTblSitFunc.Rows.Clear();
			}
			// Without this, Rows.Clear would leave the table holding pending deletions.
			this.FTblSitFunc.AcceptChanges();
			Configuracao conf = new Configuracao();
			conf.Chave.Value = 1;
			conf.setVlrObjChave();
			bool temJtSitDemais = conf.JtSitDemais.Value.ToString().Equals("1");
			conf = null;
			if (temJtSitDemais) {
			}
		}
		
		private void ListFolhasCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Nothing reloads while the state is Browser, or when the same sheet is entered again.
			// Rebinding the grids inside carrListDetal would otherwise start this handler again.
			if (!this.listFolhas.CurrentRow.Cells["CODIG_FOLHA"].Value.ToString().Equals("")
				&& this.folha.State != Tipos.State.dsBrowse &&
				(this.listFolhas.CurrentRow.Cells["CODIG_FOLHA"].Value.ToString() !=
				this.folha.Chave.Value.ToString())) {
				SYRELINClassBD refFolha = (SYRELINClassBD) this.folha;
				utils.setVlrObj_DataGridView(this.listFolhas, ref refFolha);
				this.folha = (Folha) refFolha;
				// manda para Chave o valor no campo em que é chave, neste caso CODIG_FOLHA
				refFolha = null;
				this.carrListDetal();
				this.listFolhas.Focus();
				// A sheet with no linked sheet is treated as linked to itself.
				if (this.folha.FolVinc.Value.ToString().Equals("")) {
					this.folha.FolVinc.Value = this.folha.Chave.Value.ToString();
				}
				// Processing is disabled for charges sheets (type "4").
				if (this.btnProcess.Enabled && this.listFolhas.CurrentRow.Cells["TIPO_FOLHA"].Value.ToString().Equals("4")) {
					// no caso de folha de encargos
					this.btnProcess.Enabled = false;
				}
				this.gbCtrChq.Visible = !this.folha.SubTipo.Value.ToString().Equals("3");
				this.btnImpRecibo.Visible = this.folha.SubTipo.Value.ToString().Equals("3");
				string tmp1 = this.folha.Compet.Value.ToString().Insert(2, "/");
				string varTexto = "select RM.CODIG_INSTI, RM.RECIB_ESOCI from REMUNERA RM where RM.COMPE_REMUN = '" +
					(frmESocial.getCptNumeric(tmp1) ?? "").Replace("'", "''") +"' group by RM.CODIG_INSTI, RM.RECIB_ESOCI";
				System.Data.DataSet dsQ = infoBD.ObjConexao.getDataSet(varTexto,
					ref infoBD.Conn);
				this.FTemESocEnv = false;
				foreach (System.Data.DataRow row in dsQ.Tables[0].Rows) {
					// One receipt that can still be rectified is enough. atuaEvent then applies
					// the eSocial returns before recalculating.
					if (frmESocial.recibPodeRetif(row["RECIB_ESOCI"].ToString())) {
						this.FTemESocEnv = true;
						break;
					}
				}
				dsQ.Dispose();
			}
		}
		
		private void ListDetalhesCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			string detAtu = "";
			this.ListFuncEnter(sender, e);
			if (this.rbDet_UC.Checked) {
				detAtu = this.edtCodUC.Text;
			} else if (this.rbDet_Secret.Checked) {
				detAtu = this.edtCodSecret.Text;
			} else if (this.rbDet_Secao.Checked) {
				detAtu = this.edtCodSecao.Text;
			}
			// The selected detail is loaded only when the clicked code differs from the current
			// one. For UO/Set, detAtu stays empty, so every entry of a non-empty row reloads.
			if (!this.listDetalhes.CurrentRow.Cells[0].Value.ToString().Equals("") && this.folha.State != Tipos.State.dsBrowse &&
				(this.listDetalhes.CurrentRow.Cells[0].Value.ToString() != detAtu)) {
				if (this.rbDet_UC.Checked) {
					this.edtCodUC.Text = this.listDetalhes.CurrentRow.Cells[0].Value.ToString();
					this.edtDescUC.Text = this.listDetalhes.CurrentRow.Cells[1].Value.ToString();
					this.edtCodUCImp.Text = this.edtCodUC.Text;
					this.edtDescUCImp.Text = this.edtDescUC.Text;
					if (!this.edtCodUCImp.Text.Equals("")) {
						this.ajustOrdFolha(this.edtCodUCImp.Text);
					}
				} else if (this.rbDet_Secret.Checked) {
					this.edtCodSecret.Text = this.listDetalhes.CurrentRow.Cells[0].Value.ToString();
					this.edtDescSecret.Text = this.listDetalhes.CurrentRow.Cells[1].Value.ToString();
				} else if (this.rbDet_UOSet.Checked) {
					this.edtCodSecret.Text = this.listDetalhes.CurrentRow.Cells[0].Value.ToString();
					this.edtDescSecret.Text = this.listDetalhes.CurrentRow.Cells[1].Value.ToString();
					this.edtCodSecao.Text = this.listDetalhes.CurrentRow.Cells[2].Value.ToString();
					this.edtDescSecao.Text = this.listDetalhes.CurrentRow.Cells[3].Value.ToString();
				} else if (this.rbDet_Secao.Checked) {
					this.edtCodSecao.Text = this.listDetalhes.CurrentRow.Cells[0].Value.ToString();
					this.edtDescSecao.Text = this.listDetalhes.CurrentRow.Cells[1].Value.ToString();
				}
				this.FMudTela1 = true;
			}
		}

		private void atuInfFunc()
		{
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

		private void ListFuncCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			string resumDiferente = "";
			if (this.listEvent.Rows.Count > 0) {
				// The first event row holds the summary being shown, because all rows come from
				// one CODIG_RESUM.
				resumDiferente = this.listEvent.Rows[0].Cells["CODIG_RESUM"].Value.ToString();
			}
			if (this.listFunc.Rows.Count > 0 && this.listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString() != "" &&
				this.folha.State != Tipos.State.dsBrowse &&
				(this.listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString() != resumDiferente)) {
				this.atuInfFunc();
				// carrega a lista de eventos da folha
				this.carrListEvtos(true, "-1");
				if (this.FChavFolTransf > 0) {
					if (this.folha.Status.Value.ToString().Equals("1")) {
						// The employee cannot be deleted while the open sheet is the transfer
						// target.
						this.btnExcFunc.Enabled = !this.folha.Chave.Value.ToString().Equals(this.FChavFolTransf.ToString());
					}
				}
				if (infoBD.ObjConexao.NivUsuar >= 6 || !this.bloqAttNiv6()) {
					if (!this.chBxAtAut.Checked) {// se o check nao estiver marcado marca o mesmo
						this.chBxAtAut.Checked = true;
					}
				}
			}
		}
	} // fim da classe 
} // fim da namespace 
