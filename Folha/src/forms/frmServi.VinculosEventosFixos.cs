/*
 * Shows and edits the vínculos and fixed events of the Servidor held in Objeto, and reacts to the
 * form's keys, tabs and buttons. carrListVinc loads the SERVI_VINCU rows of that Servidor into
 * listVinculos. The matricula in edtMatricula then drives carrListEvtFixo, which loads the
 * EVEN_FIXO rows into listEvFixo and works out the totals. Adding, altering or removing an event
 * goes through EventFixo, then reloads the grid and calls atuaEvtFixos, which sends the grid's
 * table back through EventFixo.Atualiza. After an add or alter, the code may also offer to process
 * the Folha. The methods share the fields FMatriInic, FMatriLoc, FEhNew and autSetServ.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using static Componentes.SYRELIN.Bases.Tipos;
using Folha.classes;
using comum;
using System.Drawing;

namespace Folha.forms
{
	public partial class frmServi : frmCadastro
	{
		/// <summary>
		/// Ctrl+Shift+L opens frmAjustDuplObj on this Servidor's SERVI_VINCU rows. isAM is set
		/// before the dialog opens, and it is true when at least one row has SITUA_SERVI other than
		/// "2". With no rows it stays false, so the reactivation prompt further down never appears.
		/// </summary>
		private void FrmServiKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == (Keys.Control | Keys.Shift | Keys.L))
			{
				SYRELINClassBD obj2 = new ServiVincul();
				int i = 8;
				string corObjCham = edtMatricula.Text;
				// The same filter text builds the query here and is passed to the dialog, so both
				// work on the same set of rows.
				string str2F = "SV.CODIG_SERVI = '" + ((Servidor)Objeto).Chave.Value.ToString() + "'";
				
				DataSet ds = infoBD.ObjConexao.getDataSet(
						"select SV.SITUA_SERVI from SERVI_VINCU SV where " + str2F, ref infoBD.Conn);
				bool isAM = false;
				foreach (DataRow dr2 in ds.Tables[0].Rows)
				{
					if (!dr2["SITUA_SERVI"].ToString().Equals("2")) {
						isAM = true;
						break;
					}
				}
				ds.Dispose();
				
				frmAjustDuplObj form = new frmAjustDuplObj(obj2, i, str2F, "");
				// The field is prefilled with the current matricula, and btnRegPrinc is hidden
				// whenever a matricula is present.
				form.edtCodPrinc.Text = corObjCham;
				
				if (!corObjCham.Equals("")) 
					form.btnRegPrinc.Visible = false;
				
				if (form.ShowDialog() == DialogResult.OK)
				{
					if (isAM) {
						// The vínculo that was open when the keys were pressed is loaded by key
						// into a new object, so Situacao is read after the dialog has run.
						obj2 = new ServiVincul();
						((ServiVincul)obj2).CodVincul.Value = corObjCham;
						((ServiVincul)obj2).setVlrObjChave();
						
						if (((ServiVincul)obj2).Situacao.Value.ToString().Equals("2")) {
							if (MessageBox.Show("Esse servidor tinha vínculo ativo e agora esse que foi substituido está demitido. Deseja torná-lo ativo na marra?", 
											    "Sistema Exemplo", MessageBoxButtons.YesNo, 
											    MessageBoxIcon.Question) == DialogResult.Yes)
							{
								((ServiVincul)obj2).Situacao.Value = "1";
								((ServiVincul)obj2).Demissao.Value = "";
								// Persists the reactivation: Situacao becomes "1" and Demissao is
								// cleared.
								obj2.alterar();
							}
						}
						
						// The vínculo grid is refreshed only while its tab is showing.
						if (tabControlServ.SelectedTab == tbVincEmpreg)
							carrListVinc();
					}
				}
				form.Dispose();
				
				return;
			}
			switch (e.KeyCode)
			{
				case Keys.F6:
					clicF6(0);
					return;
				case Keys.F7:
					// On the afastamento tab inside the vínculo tab, F7 only moves focus to
					// btnLocalizar when listAfast already has rows. Otherwise it runs the locate
					// directly.
					if (tabControlVincul.SelectedTab == tabAfast && tabControlServ.SelectedTab == tbVincEmpreg) {
						if (listAfast.Rows.Count > 0)
							btnLocalizar.Focus();
						else
							clicLocalizar(null, null);
					}
					else
						clicLocalizar(null, null);
				
					return;
			}
		}
		
		private void clicNovo(object sender, EventArgs e)
		{
			// FEhNew is set first so that RbListFunc_PendCheckedChanged does not reload the list
			// during the setup below.
			FEhNew = true;
			// edtCPF is dropped from the tab order while the tab changes and edtNome takes focus,
			// then it is put back.
			edtCPF.TabStop = false;
			tabControlServ.SelectedTab = tabServDadPess;
			edtNome.Focus();
			edtCPF.TabStop = true;
			
			carrListServ(true, "", -999999999);
			
			// The list reload may leave the object browsing: the new record goes back to insertion.
			if (((Servidor) Objeto).State != State.dsInsert)
			{
				Objeto.State = State.dsInsert;
				((Servidor) Objeto).State = State.dsInsert;
			}
			
			rbDefic_Nenhum.Checked = true;
			
			// A new record starts with its nationality fields prefilled.
			edtCodNacion.Text = "105";
			edtDescNacion.Text = "Brasil";
		}
		
		/// <summary>
		/// Brings the filter controls in line with the current Servidor and selects it in
		/// listaServ. When FMatriInic starts with "REC", ehPs is forced to true. Example: SitServ
		/// "2" while rbListFunc_Ativ is checked makes the code check rbListFunc_Inat and set
		/// blSuce, so the list is reloaded before the row is searched for.
		/// </summary>
		private void posServid(bool ehPs)
		{
			if (!ehPs && FMatriInic.StartsWith("REC"))
				ehPs = true;
			
			bool blSuce= false;
			int codSecre = 0;
			Int32.TryParse(((Servidor) Objeto).Secret.Value.ToString(), out codSecre);

			// Both buttons need a non-empty matricula, and they stay disabled whenever ehPs is
			// true.
			btnCpExtSiope.Enabled = !((Servidor) Objeto).Matricula.Value.ToString().Equals("") && !ehPs;
			btnCpExtESoc.Enabled = !((Servidor) Objeto).Matricula.Value.ToString().Equals("") && !ehPs;

			bool podEsc = true;
			if (podEsc)
			{
				if (!((Servidor) Objeto).Secret.Value.ToString().Equals(edtSecret.Text)) {
					blSuce = true;
					edtSecret.Text = ((Servidor) Objeto).Secret.Value.ToString();
				}

				if (((Servidor) Objeto).SitServ.Value.ToString().Equals("1") && !rbListFunc_Ativ.Checked) {
					blSuce = true;
					rbListFunc_Ativ.Checked = true;
				}
				else if (((Servidor) Objeto).SitServ.Value.ToString().Equals("2") && !rbListFunc_Inat.Checked) {
					blSuce = true;
					rbListFunc_Inat.Checked = true;
				}
				else if (((Servidor) Objeto).SitServ.Value.ToString().Equals("3") && !rbListFunc_Pend.Checked) {
					blSuce = true;
					rbListFunc_Pend.Checked = true;
				}
				
				if (blSuce)
				{
					// With ehPs the list is reloaded filtered by this matricula; without it, the
					// reload has no filter text.
					if (!ehPs)
						carrListServ(false, "", 0);
					else
						carrListServ(true, ((Servidor) Objeto).Matricula.Value.ToString(), 0);
				}

				// If the row is not found, forcAjustDadFrm runs and the list is reloaded once more
				// before a second search. The result of that second search is not checked.
				if (!utils.posDGV(listaServ, "CODIG_SERVI", ((Servidor) Objeto).Chave.Value.ToString()))
				{
					forcAjustDadFrm();
					
					if (!ehPs)
						carrListServ(false, "", 0);
					else
						carrListServ(true, ((Servidor) Objeto).Matricula.Value.ToString(), 0);
					
					utils.posDGV(listaServ, "CODIG_SERVI", ((Servidor) Objeto).Chave.Value.ToString());
				}
			}
			else
			{
				MessageBox.Show(infoBD.ObjConexao.NomUsLog + ", esse servidor não está acessível. Entre em contato com o " + "ADMINISTRADOR da Folha.", "Sistema Exemplo");
				autSetServ = true;
				listaServ.Focus();
			}

			// The dependent grids are reloaded only for the tabs currently selected.
			if (tabControlServ.SelectedTab == tbVincEmpreg)
				carrListVinc();
			if (tabControlVincul.SelectedTab == tabAfast)
				carrListAfast();
		}
		
		private void clicLocalizar(object sender, EventArgs e)
		{
			try
			{
				// autSetServ stays false for the whole locate and is set back to true in finally,
				// even if something throws.
				autSetServ = false;
				// SitServ "1" maps to the active radio and "3" to pending. Any other value, "2" or
				// empty included, maps to the inactive radio.
				switch (((Servidor) Objeto).SitServ.Value.ToString())
				{
					case "1":
						if (!rbListFunc_Ativ.Checked)
							rbListFunc_Ativ.Checked = true;
						break;
					
					case "3":
						if (!rbListFunc_Pend.Checked)
							rbListFunc_Pend.Checked = true;
						break;
					
					default:
						if (!rbListFunc_Inat.Checked)
							rbListFunc_Inat.Checked = true;
						break;
				}
				
				// FMatriLoc is stored here so that the finally block of carrListVinc can
				// reposition listVinculos on this matricula.
				FMatriLoc = ((Servidor) Objeto).Matricula.Value.ToString();
				posServid(FMatriInic.StartsWith("REC"));
				visEscConta(((Servidor) Objeto).Matricula.Value.ToString());
				
				if (tabControlServ.SelectedTab == tbInfExtras)
					carrListObs();
			}
			finally 
			{
				autSetServ = true;
			}
		}
		
		//---------- eventos vinculos
		private void carrListVinc()
		{
			// When the Servidor has no key yet and btnSalvar is enabled, the user is asked to
			// save. Answering no sends them back to the personal-data tab. Otherwise the vínculos
			// are queried and shown.
			if (Funcao.chavNula((Servidor) Objeto))
			{
				if (btnSalvar.Enabled)
				{
					if (MessageBox.Show("Os dados iniciais ainda não foram salvos. Deseja salvar agora?", 
					                    "Sistema Exemplo", MessageBoxButtons.YesNo, 
					                    MessageBoxIcon.Question) == DialogResult.Yes)
						BtnSalvarClick(null, null);
					else
						tabControlServ.SelectedTab = tabServDadPess;
				}
			}
			else
			{
				string strSQL;
				this.Cursor = Cursors.WaitCursor;

				try
				{
				// Every join is a left join, so a vínculo still appears, with null descriptions,
				// when its secretaria, setor, cargo, função or seção code has no match.
				strSQL = 
				"select " + 
				"SV.CODIG_EMPRE, " + 
				"SEC.DESCR_SECRE, " + 
				"SV.CODIG_VINCU, " +
				"SV.DTADM_SERVI, " + 
				"SV.CODIG_SETOR, " + 
				"ST.DESCR_SETOR, " + 
				"SV.CODIG_CARGO, " + 
				"CG.DESCR_CARGO as CARGO, " + 
				"SV.FUNCA_SERVI, " + 
				"FC.DESCR_CARGO as FUNCAO, " + 
				"SV.SECAO_SERVI, " + 
				"SC.DESCR_SECAO, " + 
				"SV.POSSE_SERVI, " + 
				"SV.DTDEM_SERVI, " + 
				"SV.SITUA_SERVI, " +
				"SV.QTHOR_MES, " + 
				"SV.VALE_DIARI, " +
				"QTPRO_SERVI, " +
				"SV.AQUIS_SERVI, " +
				"SV.RECIB_ESOCI " +
				"from SERVI_VINCU SV " + 
				"left join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " + 
				"left join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO " +
				"left join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR " +
				"left join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO " + 
				"left join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " +
				"where " +
				" SV.CODIG_SERVI = " + ((Servidor) Objeto).Chave.Value.ToString();
				
				// Rows whose FUNCA_SERVI is '999999' are listed only while a frmFavorecido form is
				// open.
				if (!PerdaSalar.formTaAberto(nameof(frmFavorecido))) 
					strSQL += " and SV.FUNCA_SERVI <> '999999'";
				
				// A non-empty FMatriInic limits the list to that one matricula. Its quotes are
				// doubled to keep the literal intact.
				if (!FMatriInic.Equals(""))
					strSQL += " and SV.CODIG_VINCU = '" + FMatriInic.Replace("'", "''") + "'";
				
				// Empresa.WherUsuar is added as it stands as an extra condition.
				if (!Empresa.WherUsuar.Equals(""))
					strSQL += " and " + Empresa.WherUsuar;
				
				// Rows are ordered by situation first, then by admission date.
				strSQL += " order by SV.SITUA_SERVI, SV.DTADM_SERVI";
				DataSet dt = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
				listVinculos.DataSource = dt.Tables[0];

				// Every column is hidden first, so only the ones set below show. Hidden columns
				// stay in the bound table and can still be read from it.
				for(int i= 0; i < listVinculos.Columns.Count; i++)
					listVinculos.Columns[i].Visible = false;
					
				
				listVinculos.Columns["DESCR_SECRE"].Visible = true;
				listVinculos.Columns["DESCR_SECRE"].HeaderText = "UNIDADE ORÇAMENTÁRIA";
				// The column is narrower when there are more than five rows.
				if (dt.Tables[0].Rows.Count <= 5)
					listVinculos.Columns["DESCR_SECRE"].Width = 190;
				else
					listVinculos.Columns["DESCR_SECRE"].Width = 173;

				//este aqui terá o tamanho fixo
				listVinculos.Columns["CODIG_VINCU"].Visible = true;
				listVinculos.Columns["CODIG_VINCU"].HeaderText = "MATRICULA";
				listVinculos.Columns["CODIG_VINCU"].Width = 80;
				
				//este aqui terá o tamanho fixo
				listVinculos.Columns["DTADM_SERVI"].Visible = true;
				listVinculos.Columns["DTADM_SERVI"].HeaderText = "ADMISSÃO";
				listVinculos.Columns["DTADM_SERVI"].Width = 80;
				listVinculos.Columns["DTADM_SERVI"].DefaultCellStyle.Format = "dd/MM/yyyy";
				
				//este aqui terá o tamanho fixo
				listVinculos.Columns["POSSE_SERVI"].Visible = true;
				listVinculos.Columns["POSSE_SERVI"].HeaderText = "POSSE";
				listVinculos.Columns["POSSE_SERVI"].Width = 80;
				listVinculos.Columns["POSSE_SERVI"].DefaultCellStyle.Format = "dd/MM/yyyy";
				
				//este aqui terá o tamanho fixo
				listVinculos.Columns["DTDEM_SERVI"].Visible = true;
				listVinculos.Columns["DTDEM_SERVI"].HeaderText = "DEMISSÃO";
				listVinculos.Columns["DTDEM_SERVI"].Width = 80;
				listVinculos.Columns["DTDEM_SERVI"].DefaultCellStyle.Format = "dd/MM/yyyy";

				listVinculos.Show();
				
				GC.Collect();
				
					// The event grid is reloaded only while its tab is showing. This sits inside
					// the try, so the cursor is still restored.
					if (tabControlVincul.SelectedTab == tabEvFixo)
					carrListEvtFixo();
				}
    		finally 
    		{
					this.Cursor = Cursors.Default;
					
					// The repositioning and visEscConta run in finally, so they also happen when
					// the query fails.
					if (!FMatriLoc.Equals("")) 
					{
						utils.posDGV(listVinculos, "CODIG_VINCU", FMatriLoc);
						visEscConta(FMatriLoc);
					}
		    }
			}
		}

		private bool temFinanc()
		{
			// This menu state controls the VALOR column, the totals and the event buttons in
			// carrListEvtFixo.
			return infoBD.frmPrin.menFinanc.Enabled;
		}
		
		private void carrListEvtFixo()
		{
			double dblVlr1 = 0;
			double dblVlr2 = 0;
			double dblVlrZ = 0;
			
			string strMatri = "";
			this.Cursor = Cursors.WaitCursor;
			
			// When listVinculos is empty, strMatri stays "", so the query matches on an empty
			// CODIG_VINCU.
			if (listVinculos.Rows.Count > 0)
				strMatri = edtMatricula.Text;
			
			string strSQL = 
				"select EV.CODIG_VINCU, EV.CODIG_EVENT, TP.*, " +
				"EV.QUANT_EVENT, EV.VALOR_EVENT, EV.ATIVO_EVENT, " +
				"RPM.FORMU_RPMEV " +
				"from EVEN_FIXO EV join TIPO_EVENTO TP on EV.CODIG_EVENT = TP.CODIG_TIPEV " +
				"left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV " +
				"where EV.CODIG_VINCU = '" + strMatri.Replace("'", "''") + "' " +
				"order by TP.TIPO_TIPEV desc, TP.EVVIN_TIPEV, EV.CODIG_EVENT";
			
			DataSet ds = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
			listEvFixo.DataSource = ds.Tables[0];
			
			for(int i= 0; i < listEvFixo.Columns.Count; i++)
				listEvFixo.Columns[i].Visible = false;

			//este aqui terá o tamanho fixo
			listEvFixo.Columns["CODIG_EVENT"].Visible = true;
			listEvFixo.Columns["CODIG_EVENT"].HeaderText = "COD.";
			listEvFixo.Columns["CODIG_EVENT"].Width = 50;
			
			

			listEvFixo.Columns["DESCR_TIPEV"].Visible = true;
			listEvFixo.Columns["DESCR_TIPEV"].HeaderText = "DESCRIÇÃO";
			listEvFixo.Columns["DESCR_TIPEV"].Width = 185;
			// Without temFinanc the VALOR column stays hidden, so the description widens from 185
			// to 285, taking the hidden column's 100.
			if (temFinanc() == true)
			{
				listEvFixo.Columns["DESCR_TIPEV"].Width = 185;
			}
			else
			{
				listEvFixo.Columns["DESCR_TIPEV"].Width = 285;
			}

			//este aqui terá o tamanho fixo
			listEvFixo.Columns["TIPO_TIPEV"].Visible = true;
			listEvFixo.Columns["TIPO_TIPEV"].HeaderText = "TP";
			listEvFixo.Columns["TIPO_TIPEV"].Width = 30;
			
			//este aqui terá o tamanho fixo
			listEvFixo.Columns["QUANT_EVENT"].Visible = true;
			listEvFixo.Columns["QUANT_EVENT"].HeaderText = "REF";
			listEvFixo.Columns["QUANT_EVENT"].Width = 50;
			listEvFixo.Columns["QUANT_EVENT"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			listEvFixo.Columns["QUANT_EVENT"].DefaultCellStyle.Format = "n";

			if(temFinanc() == true){
				//este aqui terá o tamanho fixo
				listEvFixo.Columns["VALOR_EVENT"].Visible = true;
				listEvFixo.Columns["VALOR_EVENT"].HeaderText = "VALOR";
				listEvFixo.Columns["VALOR_EVENT"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				listEvFixo.Columns["VALOR_EVENT"].Width = 100;
				listEvFixo.Columns["VALOR_EVENT"].DefaultCellStyle.Format = "n";
			}
			
			listEvFixo.Show();

			// Only rows with ATIVO_EVENT "1" count. Type "V" adds to dblVlr1, and any other type
			// adds to dblVlr2. A value that fails to parse counts as 0. Example: active V 1000,
			// active D 150 and V 200 with ATIVO "2" give 1,000.00, 150.00 and 850.00, formatted by
			// the current culture.
			foreach (DataRow dr1 in ds.Tables[0].Rows)
			{
				double.TryParse(dr1["VALOR_EVENT"].ToString(), out dblVlrZ);
				if (dr1["ATIVO_EVENT"].ToString().Equals("1"))
				{
					if (dr1["TIPO_TIPEV"].ToString().Equals("V"))
						dblVlr1 += dblVlrZ;
					else
						dblVlr2 += dblVlrZ;
				}
			}
			
			edtVlrBruto.Text = String.Format("{0:N2}", dblVlr1);
			edtVlrDesc.Text = String.Format("{0:N2}", dblVlr2);
			edtVlrLiquido.Text = String.Format("{0:N2}", (dblVlr1 - dblVlr2));
			
			ds = null;
			GC.Collect();
			
			this.Cursor = Cursors.Default;

			// Without temFinanc the totals computed above are blanked and every event button is
			// disabled. With it, altering and deleting are allowed only when the grid has rows.
			if (temFinanc() == false){
				btnNovEvent.Enabled = false;
				btnAlterar.Enabled = false;
				btnExcEvent.Enabled = false;
				edtVlrBruto.Text = "";
				edtVlrDesc.Text = "";
				edtVlrLiquido.Text = "";
			}else{
				btnExcEvent.Enabled = listEvFixo.Rows.Count > 0;
				btnAlterar.Enabled = btnExcEvent.Enabled;
			}
			
		}
		
		private void atuaEvtFixos(DataTable tbl)
		{
			// Does nothing unless a vínculo is listed. A null tbl means the table currently bound
			// to listEvFixo is used. The event set is posted for the current month as competence,
			// then the grid is reloaded. utils.finalParada runs in finally, so the waiting notice
			// is closed even on failure.
			try 
			{
    			utils.inicParada("Aguarde, atualizando o funcionário...");
			
				//se o servi tem vinco
				if (listVinculos.Rows.Count > 0)
				{
					if (tbl == null)
						tbl = utils.getTblDGV(listEvFixo);
					
					ServiVincul objVinc = new ServiVincul();
					objVinc.CodVincul.Value = edtMatricula.Text;
					objVinc.setVlrObjChave();
					
					EventFixo ef = new EventFixo(objVinc, DateTime.Now.Date.ToString("MM/yyyy"));
					ef.TblComEvt = tbl;
					
					ef.Atualiza(true, true);
					
					ef = null;
					objVinc = null;
					
					carrListEvtFixo();
				}
    		}
			finally 
			{
				utils.finalParada();
			}
		}
		
		private void TabControl1SelectedIndexChanged(object sender, EventArgs e)
		{
			// When FBloqDir is false and NivUsuar is not 1, the record buttons are hidden on the
			// vínculo tab.
			if(frmPrincipal.FBloqDir==false){
				if(infoBD.ObjConexao.NivUsuar != 1)
				{
					btnNovo.Visible = tabControlServ.SelectedTab != tbVincEmpreg;
					btnSalvar.Visible = btnNovo.Visible;
					btnCancelar.Visible = btnNovo.Visible;
					btnExcluir.Visible = btnNovo.Visible;
				}
			}
			
			// The vínculo list is reloaded whenever btnNovo ends up hidden, which the block above
			// does when the vínculo tab is selected.
			if (!btnNovo.Visible)
				carrListVinc();
			
			if (tabControlServ.SelectedTab == tbInfExtras)
				carrListObs();
		}
		
		private void RbListFunc_PendCheckedChanged(object sender, EventArgs e)
		{
			// The reload happens only for the radio that became checked, so switching the filter
			// reloads once rather than twice. It is also skipped while a new record is being
			// entered.
			if(((RadioButton)sender).Checked && FEhNew == false)
				carrListServ(false, "", 0);
		}

		private void BtnNovVinculClick(object sender, EventArgs e)
		{
			// The dialog opens only once the record is saved, which the code reads from btnSalvar
			// being disabled.
			if (btnSalvar.Enabled)
			{
				MessageBox.Show("Antes de entrar no vínculo, é necessário salvar o cadastro atual!!!", 
				                "Sistema Exemplo", MessageBoxButtons.OK, 
				                MessageBoxIcon.Stop);
			}
			else
			{
				// codSr becomes 0 when the key is not a valid integer.
				int codSr = comum.Funcoes.StrToIntDef(((Servidor) Objeto).Chave.Value.ToString(), 0);
				
				ServiVincul svn = new ServiVincul();
				object corObjCham = edtMatricula.Text;
    			// With a vínculo selected, the dialog edits that vínculo. Otherwise a new vínculo
    			// is started for codSr, and corObjCham becomes "" to mark it as new.
    			if (listVinculos.Rows.Count > 0 && !edtMatricula.Text.Trim().Equals(""))
				{
					listVinculos.Focus();	// pra senao o focus na BT_SALVARClick nao fazer a Call
	    			svn.CodVincul.Value = edtMatricula.Text;	// o mesmo
					svn.setVlrObjChave();
    			}
    			else
				{
					svn.ChavServi.Value = codSr.ToString();
					corObjCham = "";
    			}
						
				frmServiVincul frmServiVinc = new frmServiVincul(svn, codSr, 
				                                                 Funcao.getData(((Servidor) Objeto).ExecBco),
				                                                 FChavFol);

				frmServiVinc.ShowDialog();
				// When the dialog reports changes, the list is reloaded and repositioned. When it
				// does not, only visEscConta runs.
				if (frmServiVinc.HouvAlter)
				{
					carrListVinc();
					utils.posDGV(listVinculos, "CODIG_VINCU", corObjCham.ToString());
				}
				else
					visEscConta(corObjCham.ToString());

				frmServiVinc.Dispose();
				
				
				// corObjCham is typed object but holds a string, so Equals compares the text.
				if (corObjCham.Equals(""))
				{
					// For a new vínculo, Objeto is replaced by the Servidor reloaded from codSr.
					// Its matricula then selects the vínculo passed to atualVincNovo.
					Objeto = ((Servidor) Objeto).getServidor(codSr);
					
					ServiVincul obj = new ServiVincul();
					obj.CodVincul.Value = ((Servidor) Objeto).Matricula.Value.ToString();
					obj.setVlrObjChave();

					atualVincNovo(obj);
					
					obj = null;
				}
			}
		}
		
		
		private void TabControlVinculSelectedIndexChanged(object sender, EventArgs e)
		{
			// Opening the event tab loads the grid and then runs atuaEvtFixos on it, which reloads
			// the grid again once the post is done.
			if (tabControlVincul.SelectedTab == tabEvFixo)
			{
				carrListEvtFixo();
				atuaEvtFixos(null);
			}
			else  if (tabControlVincul.SelectedTab == tabAfast)
				carrListAfast();
		}
		
		/// <summary>
		/// Attached to EventFixo.AfterPost in BtnNovEventClick, so the grid is reloaded after the
		/// new event is posted.
		/// </summary>
		private void aposSalvar() 
		{
			carrListEvtFixo();
		}
		
		private void BtnNovEventClick(object sender, EventArgs e)
		{
			DataTable tbl = utils.getTblDGV(listEvFixo);
			
			ServiVincul objVinc = new ServiVincul();
			objVinc.CodVincul.Value = edtMatricula.Text;
			objVinc.setVlrObjChave();
			
			// The competence is the current month.
			EventFixo ef = new EventFixo(objVinc, DateTime.Now.Date.ToString("MM/yyyy"));
			ef.TblComEvt = tbl;
			
			ef.AfterPost += this.aposSalvar;
			
			// When Cadastrar returns true, the grid is reloaded and posted. The user may then
			// process the ResumoFolha for this competence and matricula, if one exists with
			// Pendente "1".
			if (ef.Cadastrar())
			{
				carrListEvtFixo();
				atuaEvtFixos(null);

				//Grava em tabela que essa folha deve ser atualizada				
				ResumoFolha rs = new ResumoFolha();
				rs = rs.getResFolNorm(ef.Compet, edtMatricula.Text, true);
				if (!rs.Matricula.Value.ToString().Equals("") && rs.Pendente.Value.ToString().Equals("1"))
				{
					if (MessageBox.Show("Gostaria de atualizar a Folha desse Funcionário?", "Sistema Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{		
						Folha fol = new Folha();
						fol.Chave.Value = rs.ChavFol.Value;
						if (fol.setVlrObjChave())
						{
							// The processNEW path is taken only when the PROCFOLNEW setting reads
							// "1" and frmFolha.libProcNew accepts the Folha. Otherwise Processar
							// runs.
							if (utils.getCfgExtra("PROCFOLNEW", -1, "2").Equals("1") && frmFolha.libProcNew(fol))
							{
								string strLogPr = "";
								frmFolha.processNEW(fol, objVinc, 0, false, ref strLogPr,false, false);
							}
							else
								fol.Processar(objVinc, rs, null, null, null, true);
						}
						fol = null;
					}
				}
				rs = null;
			}
			
			ef = null;
			objVinc = null;
			tbl = null;
		}
		
		private void BtnAlterarClick(object sender, EventArgs e)
		{
			DataTable tbl = utils.getTblDGV(listEvFixo);
			
			ServiVincul objVinc = new ServiVincul();
			objVinc.CodVincul.Value = edtMatricula.Text;
			objVinc.setVlrObjChave();
			
			// Unlike adding, altering takes its competence month from the date given by ExecBco.
			EventFixo ef = new EventFixo(objVinc, Funcao.getData(((Servidor) Objeto).ExecBco).ToString("MM/yyyy"));
			ef.Matricula.Value = objVinc.CodVincul.Value;
			listEvFixo.Focus();
			// The method returns without doing anything when no grid row is current.
			if (listEvFixo.CurrentRow == null)
				return;
			ef.CodEvent.Value = listEvFixo.CurrentRow.Cells["CODIG_EVENT"].Value.ToString();
			ef.TblComEvt = tbl;
			ef.setVlrObjChave();

			if (ef.Cadastrar())
			{
				carrListEvtFixo();
				atuaEvtFixos(null);
				
				
				
				//Grava em tabela que essa folha deve ser atualizada				
				ResumoFolha rs = new ResumoFolha();
				rs = rs.getResFolNorm(ef.Compet, edtMatricula.Text, true);
				if (!rs.Matricula.Value.ToString().Equals("") && rs.Pendente.Value.ToString().Equals("1"))					
				{
					if (MessageBox.Show("Gostaria de atualizar a Folha desse Funcionário?", "Sistema Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						//caso o evento esteja no status 3, vamos deletar o item desse evento pq nao pode recalcular ele no processamento
						DataTable dt = utils.getTblDGV(listEvFixo);
						foreach (DataRow dr2 in dt.Rows)
						{
							if(dr2["ATIVO_EVENT"].ToString().Equals("3"))
							{
								ItemFolha item = new ItemFolha();
								item.ExecBco.UsuarLog = 0;
								item.ChavResumo.Value = rs.Chave.Value.ToString();
								item.CodEvent.Value = dr2["CODIG_EVENT"].ToString();
								// An item is deleted only when setVlrObjChave locates it by resumo
								// key and event code.
								if(item.setVlrObjChave())
									item.excluir();
								item = null;
							} 
						}
						dt.Dispose();
						tbl = null;
						
						
						Folha fol = new Folha();
						fol.Chave.Value = rs.ChavFol.Value;
						if (fol.setVlrObjChave())
						{
							// Here the choice of processing path depends on FEhProcessN, not on
							// the PROCFOLNEW setting.
							if (FEhProcessN && frmFolha.libProcNew(fol))
							{
								string strLogPr = "";
								frmFolha.processNEW(fol, objVinc, 0, false, ref strLogPr,false, false);
							}
							else
								fol.Processar(objVinc, rs, null, null, null, true);
						}
						fol = null;
					}
				}
				rs = null;
			}
			
			ef = null;
			objVinc = null;
			tbl = null;
		}
		
		private void BtnExcEventClick(object sender, EventArgs e)
		{
			listEvFixo.Focus();
			
			// The user must pass frmLogin.Autoriza at level 4 before anything else is checked.
			if (!frmLogin.Autoriza((Servidor) Objeto, 4))
				return;
			
			// An empty FEvtsUsuar allows every event. Otherwise the code must appear between
			// pipes: with "|10|25|", event 25 passes and 30 is refused.
			if (!frmPrincipal.FEvtsUsuar.Equals(""))
				if (!frmPrincipal.FEvtsUsuar.Contains("|" + listEvFixo.CurrentRow.Cells["CODIG_EVENT"].Value.ToString() + "|"))
				{
					Funcao.msgErroSimpl("O Evento não está acessível ao usuário!");
					return;
				}
			
			//se o evento é um dos padroes, só pode ser excluido da lista de fixos caso tenha um opostado no outro tipo (aumento e desconto)
			if (frmFolha.ehPadrNoFixo(comum.Funcoes.StrToInt(listEvFixo.CurrentRow.Cells["EVVIN_TIPEV"].Value.ToString())))
			{
				bool ehRemove = false;
				// Only the values "1" and "2" can pair up: deleting a "1" looks for a "2" in the
				// grid, and the reverse. Any other standard event can never be removed.
				if (listEvFixo.CurrentRow.Cells["EVVIN_TIPEV"].Value.ToString().Equals("1") || 
				    listEvFixo.CurrentRow.Cells["EVVIN_TIPEV"].Value.ToString().Equals("2") )
				{
					string proc = "1";
					if (listEvFixo.CurrentRow.Cells["EVVIN_TIPEV"].Value.ToString().Equals("1"))
						proc = "2";
					DataTable tbl = utils.getTblDGV(listEvFixo);
					DataRow dr = utils.getLinhaTBL(tbl, "EVVIN_TIPEV", proc);
					ehRemove = dr != null;
               		tbl.Dispose();
				}
				
				if (!ehRemove)
				{
					//nao eh removivel
					Funcao.msgErroSimpl("Esse evento não pode ser removido. Caso não queira o evento na folha, altere" +
					               		" a opção \"Ativo?\" do mesmo para \"Retornar apenas manualmente\"");
					return;
				}
			}
			
			if (MessageBox.Show("Deseja mesmo excluir o Evento?", "Sistema Exemplo", MessageBoxButtons.YesNo, 
			                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				ServiVincul objVinc = new ServiVincul();
				objVinc.CodVincul.Value = edtMatricula.Text;
				objVinc.setVlrObjChave();
				
				// The deletion is keyed by matricula and event code, with the current month as
				// competence. The grid is reloaded and posted afterwards.
				EventFixo ef = new EventFixo(objVinc, DateTime.Now.Date.ToString("MM/yyyy"));
				ef.Matricula.Value = objVinc.CodVincul.Value;
				ef.CodEvent.Value = listEvFixo.CurrentRow.Cells["CODIG_EVENT"].Value.ToString();

				ef.excluir();
				
				ef = null;
				objVinc = null;

				carrListEvtFixo();
				atuaEvtFixos(null);

			}			
		}
		
		void ListEvFixoCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// The color is applied to the whole row: red for type "D", blue for ATIVO_EVENT "2".
			if (listEvFixo.Columns[e.ColumnIndex].Name.ToUpper() == "TIPO_TIPEV" && e.Value != null)
			{
				if (e.Value.ToString() == "D")
				{
					listEvFixo.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
				}
			}
			
			if (listEvFixo.Columns[e.ColumnIndex].Name.ToUpper() == "ATIVO_EVENT" && e.Value != null)
			{
				if (e.Value.ToString() == "2")
				{
					listEvFixo.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
				}
			}
		}
		
		void ListEvFixoDoubleClick(object sender, System.EventArgs e)
		{
			// A double-click runs the alter action only when btnAlterar is enabled, so it follows
			// the same temFinanc and empty-grid rules.
			if (btnAlterar.Enabled)
				BtnAlterarClick(null,null);
		}
	}
}
