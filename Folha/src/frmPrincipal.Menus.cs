/*
 * Drives the main window's menu bar: after login it sets which menus and toolbar buttons the user
 * may use, then answers menu clicks by opening modal forms or running report and check objects.
 * carrMenus must run after the menus exist; it passes the user's USUAR_MENU rows with each
 * top-level item to atualMenus and then copies menu states onto the toolbar. Typed digits build a
 * shortcut in FTeclas that acessMenu follows down the menu tree, and armUltMen clears that buffer.
 * carrCLiqPadr adds or removes armUltMen on every leaf item, so after a click the menu path to
 * that item opens again.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using comum;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;

using Folha.classes;
using static Folha.classes.infoBD;
using static comum.Funcoes;

using Folha.forms;

namespace Folha
{
	public partial class frmPrincipal : Form
	{
		public void carrMenus()
		{
			// The logged-in user's code is encrypted with Funcao.getEncript before the lookup, so
			// CODIG_USUAR is matched against the encrypted form and not the plain code.
			string SQLText = "select * from USUAR_MENU where CODIG_USUAR = '" + Funcao.getEncript(ObjConexao.UsuarLog.ToString()) + "'";
			DataSet DBSet = ObjConexao.getDataSet(SQLText, ref Conn);
			// Each top-level entry is cast to ToolStripMenuItem, so adding any other item type to
			// menuStrip1 makes this loop throw.
			for (int I = 0; I < frmPrin.menuStrip1.Items.Count; I++)
				atualMenus(DBSet.Tables[0], (ToolStripMenuItem)frmPrin.menuStrip1.Items[I]);
			DBSet = null;
			// This runs after atualMenus, so users below level 5 lose these two items even if
			// their USUAR_MENU rows allow them.
			if (ObjConexao.NivUsuar < 5)
			{
				menUsuar.Enabled = false;
				boletosNFsEletrônicaToolStripMenuItem.Enabled = false;
			}
			// For this one main CNPJ the item is hidden for every user, whatever its enabled
			// state.
			if (Empresa.CnpjPrinc.Equals("05105283000150"))
				boletosNFsEletrônicaToolStripMenuItem.Visible = false;
			// **********************************************************
			menTrocSen.Enabled = true;
			// Exit and About, like password change just above, are set on after the per-user pass,
			// so atualMenus cannot leave a user without them.
			menSair.Enabled = true;
			menSobre.Enabled = true;
			carrStatus();

			// Each toolbar button copies the enabled state of its menu item, so these lines must
			// stay after atualMenus and the level checks. The portaria button is the exception: it
			// is also enabled when ehSofDiar() returns true.
			btnFunc.Enabled = menFuncionar.Enabled;
			btnFolha.Enabled = menProcFol.Enabled;
			BtnGfip.Enabled = menGeraGfip.Enabled;
			btnTCM.Enabled = menEcontas.Enabled;
			btnConven.Enabled = menConven.Enabled;
			btnRecib.Enabled = menImpRecTXT.Enabled;
			btnPortar.Enabled = (menGerarDiaria.Enabled || ehSofDiar());
			btnResum.Enabled = resumoPorCompetênciaToolStripMenuItem.Enabled;
			btnCedC.Enabled = menCedulC.Enabled;
			btnConsCpoConf.Enabled = filtroCompletoToolStripMenuItem.Enabled;
			// **********************************************************
			memInFuncCF.Enabled = false;
			// This whole group is disabled here whatever atualMenus set for it, so no USUAR_MENU
			// row can enable it; the click handlers below are still attached.
			menWCTotForn.Enabled = false;
			menWCTotFunc.Enabled = false;
			memEnvAverbCF.Enabled = false;
			menBuscArqDeb.Enabled = false;
			menAltFuncCF.Enabled = false;
			menBloqCtCF.Enabled = false;
			menDesbqCtCF.Enabled = false;
			cancelarCartãoToolStripMenuItem.Enabled = false;
			memInFornCF.Enabled = false;
			memBloqFornCF.Enabled = false;
			menWCFuncAtiv.Enabled = false;
			menWCFuncBqTmp.Enabled = false;
			menWCFuncInat.Enabled = false;
			// ************************************************************
			if (infoBD.ObjConexao.NivUsuar == 0)
			{
				// Level 0 users get a reduced interface: the menu bar is rebuilt with only three
				// menus and the toolbar is cut down to two buttons.
				this.Text = "Módulo de geração de Portaria de Viagens";
				menuStrip1.Items.Clear();
				// the items leave the hidden menuSolfDiarias first, as .NET moves them (Mono keeps them there, hidden)
				menuSolfDiarias.Items.Clear();
				// Adding an item to a strip removes it from the strip that owned it, which is why
				// both strips are cleared first.
				menuStrip1.Items.Add(cadastroToolStripMenuItem);
				menuStrip1.Items.Add(utilitáriosToolStripMenuItem);
				menuStrip1.Items.Add(relatóriosToolStripMenuItem1);
				// Every toolbar button is hidden first, then only the portaria and exit buttons
				// are shown again.
				for (int I = 0; I < toolStrip1.Items.Count; I++)
					toolStrip1.Items[I].Visible = false;
				btnPortar.Visible = true;
				btnSair.Visible = true;
			}
		}

		/// <summary>
		/// Walks one dropdown recursively and skips separators by their type name. Each remaining
		/// item is cast to ToolStripMenuItem; items with children are recursed into and leaf items
		/// get armUltMen added when ultMenPress is true and removed when it is false. Removal works
		/// because delegate equality compares target and method. Calling with true twice adds the
		/// handler twice.
		/// </summary>
		private void carrCLiqPadr(System.Windows.Forms.ToolStripMenuItem itens, bool ultMenPress)
		{
			foreach (System.Windows.Forms.ToolStripItem Itens in itens.DropDownItems)
			{
				if (!Itens.GetType().ToString().Equals("System.Windows.Forms.ToolStripSeparator"))
				{
					if (((System.Windows.Forms.ToolStripMenuItem)Itens).HasDropDownItems)
						carrCLiqPadr((System.Windows.Forms.ToolStripMenuItem)Itens, ultMenPress);
					else if (ultMenPress)
						Itens.Click += new System.EventHandler(this.armUltMen);
					else
						Itens.Click -= new System.EventHandler(this.armUltMen);
				}
			}
		}

		/// <summary>
		/// Locks the session: the cached AuxXMLMemor is cleared and a block-mode login is shown. If
		/// that login fails, Application.ExitThread ends this UI thread's message loop; if it
		/// succeeds, confPess runs.
		/// </summary>
		public void bloqueia()
		{
			FOcioso = -1;
			// ****************************************************************************************************
			// Limpa as variáveis globais que podem deixar de ser válidas ou seguras
			AuxXMLMemor.Clear();
			// ****************************************************************************************************
			if (!frmLogin.Acessa(TpLogin.tpBloqu))
				Application.ExitThread();
			else confPess();
		}

		private void MenConvenClick(object sender, EventArgs e)
		{
			// Forms shown with ShowDialog are not disposed when they close, so this handler and
			// the others below call Dispose once the dialog returns.
			frmConven TmpForm = new frmConven(false, null, 0);
			TmpForm.ShowDialog();
			TmpForm.Dispose();
		}

		/// <summary>
		/// Follows OwnerItem upward and collects every ancestor into a single shared list. The
		/// recursive call's returned array is discarded; only the outer call's copy is used. The
		/// order runs from the direct parent to the top-level menu: for item C under B under
		/// top-level A the result is [B, A]. A top-level item gives an empty array. Every ancestor
		/// must be a ToolStripMenuItem or the cast throws.
		/// </summary>
		private ToolStripMenuItem[] getHierMen(ArrayList listAt, ToolStripMenuItem item)
		{
			ArrayList ListAux = listAt;
			if (ListAux == null) ListAux = new ArrayList();
			if (item.OwnerItem != null)
			{
				ListAux.Add(item.OwnerItem);
				getHierMen(ListAux, (ToolStripMenuItem)item.OwnerItem);
			}
			ToolStripMenuItem[] Ret = new ToolStripMenuItem[ListAux.Count];
			ListAux.CopyTo(Ret);
			return Ret;
		}

		private void armUltMen(object sender, EventArgs e)
		{
			// Any menu click discards a half-typed numeric shortcut.
			FTeclas = "";
			if ((ToolStripMenuItem)sender == menSair)
				return;
			ToolStripMenuItem[] Head = getHierMen(null, (ToolStripMenuItem)sender);
			// The ancestors are opened from the end of the array, which is the top-level menu, so
			// each parent dropdown is open before its child is shown. The clicked item is then
			// selected.
			for (int I = Head.Length - 1; I >= 0; I--)
				Head[I].ShowDropDown();
			((ToolStripMenuItem)sender).Select();
			Head = null;
		}

		private void ResumoPorNívelEouCargoToolStripMenuItemClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.vlrQtdProg();
			Rel = null;
		}

		private void FrmPrincipalKeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits extend the buffer, but every key press still refreshes LblMenu and tries
			// to follow the shortcut.
			if (Char.IsNumber(e.KeyChar))
				FTeclas += e.KeyChar.ToString();
			LblMenu.Text = FTeclas;
			acessMenu();
		}

		private void acessMenu()
		{
			// A shortcut is one digit for the top-level menu followed by two-digit pairs, one pair
			// per submenu level, so only odd lengths of 3 or more are tried. For example, "1" and
			// "10" wait for more digits, while "102" is tried.
			if (FTeclas.Length % 2 == 0 || FTeclas.Length < 3)
				return;
			try
			{
				string SqlAux = FTeclas;
				int ind = 0;
				// The first digit is 1-based. A digit outside the menu bar throws and lands in the
				// catch.
				ToolStripMenuItem ItemAux = (ToolStripMenuItem)menuStrip1.Items[StrToInt(FTeclas[0].ToString()) - 1];
				SqlAux = SqlAux.Remove(0, 1);
				while (SqlAux != "")
				{
					// Pair numbers are 1-based and count only real items. Each separator at or
					// before the target position shifts the index up by one, and the scan stops at
					// the first separator past it. For example, in [A, separator, B, C] the pair
					// "02" gives index 1; the separator at 1 shifts it to 2, which is B. Because
					// the test uses the shifted index, consecutive separators are also skipped.
					ind = StrToInt(SqlAux.Substring(0, 2)) - 1;
					for (int I = 0; I < ItemAux.DropDownItems.Count; I++)
						if (ItemAux.DropDownItems[I].GetType().ToString().Equals("System.Windows.Forms.ToolStripSeparator"))
						{
							if (I <= ind)
								ind++;
							else
								break;
						}
					ItemAux = (ToolStripMenuItem)ItemAux.DropDownItems[ind];
					SqlAux = SqlAux.Remove(0, 2);
				} // while (SqlAux != "")
				// When the path ends on an item that has children, the buffer is kept so the user
				// can type further pairs.
				if (!ItemAux.HasDropDownItems)
				{
					ItemAux.PerformClick();
					// *********************************
					LblMenu.Text = "";
					FTeclas = "";
				} // if (!ItemAux.HasDropDownItems)
			} // try
			catch
			{
				// Any failure, such as an index out of range or a separator reached by the cast,
				// shows this message and empties the buffer. LblMenu keeps showing the rejected
				// digits.
				MessageBox.Show("Atalho inválido!!!", "SYRELIN Soluções");
				// *********************************
				FTeclas = "";
			} // catch
		}
		
		private void AToolStripMenuItemClick(object sender, EventArgs e)
		{
			Conferencia Conf = new Conferencia();
			// The Yes/No answer is passed as a bool that selects the graphical print model; the
			// two handlers below do the same.
			Conf.afastCompet(MessageBox.Show("Utilizar modelo de impressão gráfica?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
			Conf = null;
		}

		private void MenAfasPerIniClick(object sender, EventArgs e)
		{
			Conferencia Conf = new Conferencia();
			Conf.afastPerInic(MessageBox.Show("Utilizar modelo de impressão gráfica?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
			Conf = null;
		}

		private void MenAfasPerAppClick(object sender, EventArgs e)
		{
			Conferencia Conf = new Conferencia();
			Conf.afastPerApp(MessageBox.Show("Utilizar modelo de impressão gráfica?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
			Conf = null;
		}

		private void MenConveniadClick(object sender, EventArgs e)
		{
			frmOpcoes TmpForm = new frmOpcoes();
			TmpForm.rbOpcao_1.Text = "Conveniado com Arquivo de Texto";
			TmpForm.rbOpcao_2.Text = "Convenios com Planilha do Excel";
			if (TmpForm.ShowDialog() == DialogResult.OK)
			{
				// Any confirmed choice other than the first option opens the Excel form.
				if (TmpForm.rbOpcao_1.Checked)
				{
					frmConveniad TmpForm1 = new frmConveniad();
					TmpForm1.ShowDialog();
					TmpForm1.Dispose();
				} // if (TmpForm.rbOpcao_1.Checked)
				else
				{
					frmCadConvExcel TmpForm2 = new frmCadConvExcel();
					TmpForm2.ShowDialog();
					TmpForm2.Dispose();
				} // if (TmpForm.rbOpcao_1.Checked)... else
			} // if (TmpForm.ShowDialog() == DialogResult.OK)
			TmpForm.Dispose();
		}

		private void MenResFolPerClick(object sender, EventArgs e)
		{
			frmRelFolPer TmpForm = new frmRelFolPer();
			TmpForm.ShowDialog();
			TmpForm.Dispose();
			carrDadInsti("", null);
		}

		private void OSistemaToolStripMenuItemClick(object sender, EventArgs e)
		{
			frmSobre TmpForm = new frmSobre();
			TmpForm.ShowDialog();
			TmpForm.Dispose();
		}

		private void ajusCorModDisp()
		{
			// Sums the three colour channels to judge whether the background is light:
			// (200,200,200) sums to 600, giving black text, while (0,0,128) sums to 128, making
			// the label transparent.
			int Cores = StrToIntDef(panPrinc.BackColor.R.ToString(), 0) +
				StrToIntDef(panPrinc.BackColor.G.ToString(), 0) +
				StrToIntDef(panPrinc.BackColor.B.ToString(), 0);
			if (Cores > 255)
				lblModDisp.ForeColor = Color.Black;
			else
				lblModDisp.ForeColor = Color.Transparent;
		}

		private void Panel1DoubleClick(object sender, EventArgs e)
		{
			ColorDialog TmpColor = new ColorDialog();
			if (TmpColor.ShowDialog() == DialogResult.OK)
			{
				panPrinc.BackColor = TmpColor.Color;
				ajusCorModDisp();
				// The colour is stored per logged-in user under CORPRINC as its signed ARGB
				// integer in text; for example, opaque white is stored as "-1".
				utils.setCfgExtra("CORPRINC", infoBD.ObjConexao.UsuarLog, TmpColor.Color.ToArgb().ToString());
			} // if (TmpColor.ShowDialog() == DialogResult.OK)
			TmpColor = null;
		}

		private void MenINSSClick(object sender, EventArgs e)
		{
			frmInss TmpFrmIns = new frmInss();
			TmpFrmIns.ShowDialog();
			TmpFrmIns.Dispose();
		}

		private void MenSalFamClick(object sender, EventArgs e)
		{
			// The same form serves two menu entries; the char passed here, '1', and the '2' in
			// MenSalFamIPMClick are the only difference between them.
			frmSalFam TmpFrmIns = new frmSalFam('1');
			TmpFrmIns.ShowDialog();
			TmpFrmIns.Dispose();
		}

		private void MenIRRFClick(object sender, EventArgs e)
		{
			frmIrrf TmpFrmIns = new frmIrrf();
			TmpFrmIns.ShowDialog();
			TmpFrmIns.Dispose();
		}

		private void SalárioMínimoToolStripMenuItemClick(object sender, EventArgs e)
		{
			frmSalMin TmpFrmIns = new frmSalMin();
			TmpFrmIns.ShowDialog();
			TmpFrmIns.Dispose();
		}

		private void MenIPMClick(object sender, EventArgs e)
		{
			frmIpm TmpFrmIns = new frmIpm();
			TmpFrmIns.ShowDialog();
			TmpFrmIns.Dispose();
		}

		private void MenSalFamIPMClick(object sender, EventArgs e)
		{
			frmSalFam TmpFrmIns = new frmSalFam('2');
			TmpFrmIns.ShowDialog();
			TmpFrmIns.Dispose();
		}

		private void PopModeloClick(object sender, EventArgs e)
		{
			frmModelo TmpModel = new frmModelo();
			TmpModel.ShowDialog();
			TmpModel.Dispose();
		}

		private void MenTermSalFamClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impTermSalFa();
			Rel = null;
		}

		private void MenTermValeClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impTermVale();
			Rel = null;
		}

		private void MenRelFuncCargClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impFuncCarg();
			Rel = null;
		}

		private void MenRelCargClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impCarg();
			Rel = null;
		}

		private void MenRelTpEvtoClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impTpEvtos();
			Rel = null;
		}

		private void MenRelVincClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impVinc();
			Rel = null;
		}

		private void MenRelUCClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impUC();
			Rel = null;
		}

		private void MenRelUGClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impUG();
			Rel = null;
		}

		private void MenRelUOClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impUO();
			Rel = null;
		}

		private void MenRelSetorClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impSecao();
			Rel = null;
		}

		private void MenRelConvenClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impConven();
			Rel = null;
		}

		private void MenRelAdmClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impAdm();
			Rel = null;
		}

		private void MenRelDemitClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impDemit();
			Rel = null;
		}

		private void MenFavorecClick(object sender, EventArgs e)
		{
			// On an ehSofDiar station of this one main CNPJ the favorecido form is refused before
			// it is created.
			if (ehSofDiar() && Empresa.CnpjPrinc.Equals("22980999000115"))
			{
				Funcao.msgErroSimpl("Acesso não permitido à essa estação");
				return;
			}
			frmFavorecido TmpFav = new frmFavorecido(null, 0);
			TmpFav.ShowDialog();
			TmpFav.Dispose();
		}

		private void MenHistoricClick(object sender, EventArgs e)
		{
			frmHistorico frmhis = new frmHistorico();
			frmhis.ShowDialog();
			frmhis.Dispose();
		}

		private void MemFinFuncClick(object sender, EventArgs e)
		{
			Servidor Serv = new Servidor();
			// The default year comes from the database date through Serv.ExecBco; a blank answer
			// cancels the whole action.
			string Ano = utils.inputQuery("Informe o Exercício:", Funcao.getData(Serv.ExecBco).Year.ToString(), false);
			if (Ano.Trim().Equals(""))
				return;
			frmOpcoes TmpForm = new frmOpcoes();
			TmpForm.rbOpcao_1.Text = "Financeiro de um Servidor em PDF";
			TmpForm.rbOpcao_2.Text = "Vários servidores através do filtro para Excel";
			if (TmpForm.ShowDialog() == DialogResult.OK)
			{
				if (TmpForm.rbOpcao_1.Checked)
				{
					Serv.Consultar("");
					// Consultar("") lets the user pick a servant; an empty Matricula means nothing
					// was chosen, and the handler then ends silently.
					if (!((SYRELINField)Serv.Matricula).Value.ToString().Equals(""))
					{
						// The suggested period is the whole year from 1 January to 31 December. A
						// Data1 of DateTime.MinValue is taken as cancel.
						Periodo PerAux = utils.getPeriod("Confirme o período para impressão:", StrToDate("01/01/" + Ano), StrToDate("31/12/" + Ano));
						if (PerAux.Data1.Equals(DateTime.MinValue))
							return;
						if (PerAux.Data2 < PerAux.Data1)
							MessageBox.Show("A data final deverá ser maior ou igual à menor!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						else
						{
							Relatorio Rel = new Relatorio();
							// The CPF filter begins with "and", so it is added to a WHERE clause
							// that impFinanAnu already builds.
							Rel.impFinanAnu("and S.CPF_SERVI = '" + ((SYRELINField)Serv.Cpf).Value.ToString() + "'",
								PerAux.Data1, PerAux.Data2, Serv, false);
							Rel = null;
						} // if (PerAux.Data2 < PerAux.Data1)... else
						PerAux = null;
					} // if (!((SYRELINField)Serv.Matricula).Value.ToString().Equals(""))
				} // if (TmpForm.rbOpcao_1.Checked)
				else if (TmpForm.rbOpcao_2.Checked)
				{
					string DirAux = utils.inputQuery("Informe o Diretório para salvar as planilhas com os CPFs:", frmFolha.getPathTemp(""));
					if (!DirAux.Trim().Equals(""))
					{
						// The folder is created if it does not exist, so the spreadsheets can be
						// written there.
						if (!Directory.Exists(DirAux))
							Directory.CreateDirectory(DirAux);
						// The advanced filter form gets mode "2"; its active-only checkbox is
						// hidden and its leave tab is removed before it is shown.
						frmFilAvancado TmpFrmAux = new frmFilAvancado(frmPrin.AuxFiltAvanc, "2", null, false);
						TmpFrmAux.ChBxApenAtiv.Visible = false;
						TmpFrmAux.tabControl1.TabPages.Remove(TmpFrmAux.tabAfast);
						if (TmpFrmAux.ShowDialog() == DialogResult.OK)
						{
							utils.inicParada("Aguarde, gerando as planilhas...");
							// Lists each CPF and name once (through the GROUP BY) among the
							// payroll items whose FOLHA date falls in the year. The joins make the
							// aliases S, SV, RF, F, TP, FC, SEC, SC and ST available to the
							// filter's SqlWher.
							string SQLText = "select S.CPF_SERVI, S.NOMES_SERVI from ITENS_RESUMO IT " +
								"join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
								"join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
								"join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
								"join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
								"join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
								"join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO " +
								"join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
								"join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
								"join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR " +
                                "where F.DATA_FOLHA between '" + Serv.ExecBco.getFormDatSQL(StrToDate("01/01/" + Ano)) + "' and '" + Serv.ExecBco.getFormDatSQL(StrToDate("31/12/" + Ano)) + "'";
							// An empty filter adds nothing, so every servant with payroll in the
							// year is exported.
							if (!frmPrin.AuxFiltAvanc.SqlWher.Equals(""))
								SQLText += " and " + frmPrin.AuxFiltAvanc.SqlWher;
							SQLText += " group by S.CPF_SERVI, S.NOMES_SERVI"; 
							DataSet DBSet = ObjConexao.getDataSet(SQLText, ref Conn);
							Relatorio Rel = new Relatorio();
							foreach (DataRow DR in DBSet.Tables[0].Rows)
							{
								FAuxAguard = "Arquivo: " + DR["CPF_SERVI"].ToString() + ".xls";
								// The current file name is placed in FAuxAguard before the cancel
								// check; a cancel stops at this row, and files already written
								// stay on disk.
								if (utils.cancParada(DBSet.Tables[0].Rows.Count, true))
								{
									break;
								} // if (utils.cancParada(DBSet.Tables[0].Rows.Count, true))
								DataTable DBTable = Rel.getFinanCol(StrToInt(Ano), "", DR["CPF_SERVI"].ToString());
								// Builds a pipe-delimited list of column names, skipping column 0;
								// for columns [X, JAN, FEV] it gives "|JAN|FEV|".
								string Colunas = "|";
								for (int I = 1; I < DBTable.Columns.Count; I++)
									Colunas += DBTable.Columns[I].ColumnName + "|";
								// Each workbook is named after the raw CPF inside DirAux and gets
								// two header lines: the name and the formatted CPF.
								ModelPers.getExcelTbl(DBTable, DirAux + "\\" + DR["CPF_SERVI"].ToString() + ".xls", false, Colunas, true, new String[]{"Nome: " + DR["NOMES_SERVI"].ToString(),"CPF: " + Funcao.FmtCNPJ_CPF(DR["CPF_SERVI"].ToString())});
								DBTable.Dispose();
								DBTable = null;
							} // foreach (DataRow DR in DBSet.Tables[0].Rows)
							// The progress text is cleared and the wait display is closed only
							// after the loop ends, whether it finished or was cancelled.
							FAuxAguard = "";
							Rel = null;
							DBSet.Dispose();
							utils.finalParada();
						} // if (TmpFrmAux.ShowDialog() == DialogResult.OK)
						TmpFrmAux.Dispose();
					} // if (DirAux != "")
				} // if (TmpForm.rbOpcao_1.Checked)... else if (TmpForm.rbOpcao_2.Checked)
			} // if (TmpForm.ShowDialog() == DialogResult.OK)
			Serv = null;
		}

		private void MenPortViagClick(object sender, EventArgs e)
		{
			frmPortaria TmpForm = new frmPortaria();
			TmpForm.ShowDialog();
			TmpForm.Dispose();
		}

		private void MenDiarFuncClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.relDiarFunc();
			Rel = null;
		}

		private void MenDiarPerClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.relDiarPer(true);
			Rel = null;
		}

		private void MenCedulCClick(object sender, EventArgs e)
		{
			frmOpcoes3 TmpForm = new frmOpcoes3();
			TmpForm.rbOpcao_1.Text = "Cédula C de um Servidor";
			TmpForm.rbOpcao_2.Text = "Vários servidores através do filtro";
			TmpForm.rbOpcao_3.Text = "De arquivo do excel com mala direta compatível";
			if (TmpForm.ShowDialog() == DialogResult.OK)
			{
				Relatorio Rel = new Relatorio();
				if (TmpForm.rbOpcao_1.Checked)
				{
					Servidor Serv = new Servidor();
					Serv.Consultar("");
					if (!((SYRELINField)Serv.Matricula).Value.ToString().Equals(""))
						Rel.impCedCPDF("S.CODIG_SERVI = " + ((SYRELINField)Serv.Chave).Value.ToString(), null);
					Serv = null;	
				} // if (TmpForm.rbOpcao_1.Checked)
				else
				{
					if (TmpForm.rbOpcao_2.Checked)
					{
						frmFilAvancado TmpFrmAux = new frmFilAvancado(frmPrin.AuxFiltAvanc, "1", null, false);
						TmpFrmAux.ChBxApenAtiv.Visible = false;
						TmpFrmAux.tabControl1.TabPages.Remove(TmpFrmAux.tabAfast);
						if (TmpFrmAux.ShowDialog() == DialogResult.OK)
							Rel.impCedCPDF(frmPrin.AuxFiltAvanc.SqlWher, null);
						TmpFrmAux.Dispose();
					} // if (TmpForm.rbOpcao_2.Checked)
					else
					{
						DataTable DBTable = null;
						OpenFileDialog TmpDialog = new OpenFileDialog();
						if (TmpDialog.ShowDialog() == DialogResult.OK)
						{
							DBTable = ModelPers.getTblExcel(TmpDialog.FileName);
							// The Excel option also passes the current advanced-filter WHERE text
							// along with the loaded sheet, so a filter left over from an earlier
							// use still applies.
							Rel.impCedCPDF(frmPrin.AuxFiltAvanc.SqlWher, DBTable);
							if (DBTable != null)
							{
								DBTable.Dispose();
								DBTable = null;
							}
						} // if (TmpDialog.ShowDialog() == DialogResult.OK)
						TmpDialog = null;
					} // if (TmpForm.rbOpcao_2.Checked)... else
				} // if (TmpForm.rbOpcao_1.Checked)... else 
				Rel = null;
			} // if (TmpForm.ShowDialog() == DialogResult.OK)
			// These two stored values are removed on every exit path, including cancel, as also
			// happens after the RAIS and DIRF forms.
			frmPrin.remVlrVar("INSTI_COD");
			frmPrin.remVlrVar("INSTI_SELEC");
		}

		private void MenRelRecibClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.relRecPer();
			Rel = null;
		}

		private void MenEcontasClick(object sender, EventArgs e)
		{
		}

		private void MenRaisClick(object sender, EventArgs e)
		{
			// While FBloqFech is set, RAIS generation is refused with a message and the form never
			// opens; MenDirfClick uses the same check.
			if (FBloqFech)
				Funcao.msgErroSimpl("Sistema desconfigurado para esse procedimento! Favor entrar com contato com a SYRELINSoluções");
			else
			{
				frmRais TmpFrmIns = new frmRais(false);
				TmpFrmIns.ShowDialog();
				TmpFrmIns.Dispose();
				frmPrin.remVlrVar("INSTI_COD");
				frmPrin.remVlrVar("INSTI_SELEC");
			} // if (FBloqFech)
		}

		private void MenDirfClick(object sender, EventArgs e)
		{
			if (FBloqFech)
				Funcao.msgErroSimpl("Sistema desconfigurado para esse procedimento! Favor entrar com contato com a SYRELINSoluções");
			else
			{
				DataTable DBTable = null;
				frmDirf TmpFrmDirf = new frmDirf(false, ref DBTable, "");
				TmpFrmDirf.ShowDialog();
				TmpFrmDirf.Dispose();
				frmPrin.remVlrVar("INSTI_COD");
				frmPrin.remVlrVar("INSTI_SELEC");
			} // if (FBloqFech)
		}

		private void MenEspecClick(object sender, EventArgs e)
		{
			frmEspecialidade TmpEspFrm = new frmEspecialidade();
			TmpEspFrm.ShowDialog();
			TmpEspFrm.Dispose();
		}

		private void MenConfPspClick(object sender, EventArgs e)
		{
			frmPasepConf TmpConfig = new frmPasepConf();
			ConvenBB ObjAux = new ConvenBB();
			ObjAux.Tipo.Value = "1";
			// When setVlrObjChave returns false, a row of this type is inserted first, so the form
			// always opens in edit mode on an existing record. The configuration handler below
			// does the same with type "2".
			if (!ObjAux.setVlrObjChave())
			{
				ObjAux.Tipo.Value = "1";
				ObjAux.inserir();
			}
			TmpConfig.Objeto = ObjAux;
			TmpConfig.TpAbert = ShowFormCad.tpAlterar;
			TmpConfig.ShowDialog();
			TmpConfig.Dispose();
			ObjAux = null;
		}

		private void MenConfCtaClick(object sender, EventArgs e)
		{
			frmCtaConf TmpConfig = new frmCtaConf();
			ConvenBB ObjAux = new ConvenBB();
			ObjAux.Tipo.Value = "2";
			if (!ObjAux.setVlrObjChave())
			{
				ObjAux.Tipo.Value = "2";
				ObjAux.inserir();
			}
			TmpConfig.Objeto = ObjAux;
			TmpConfig.TpAbert = ShowFormCad.tpAlterar;
			TmpConfig.ShowDialog();
			TmpConfig.Dispose();
			ObjAux = null;
		}

		private void MenReqDivClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impReqDiv();
			Rel = null;
		}

		private void MenDepCtaClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impAutDepCta();
			Rel = null;
		}

		private void MemInFuncCFClick(object sender, EventArgs e)
		{
			frmCFIncFunc TmpFrm = new frmCFIncFunc();
			TmpFrm.ShowDialog();
			TmpFrm.Dispose();
		}

		private void MenAltFuncCFClick(object sender, EventArgs e)
		{
			frmCFAltFunc TmpFrm = new frmCFAltFunc();
			TmpFrm.ShowDialog();
			TmpFrm.Dispose();
		}

		private void MemInFornCFClick(object sender, EventArgs e)
		{
			frmCFIncForn TmpFrm = new frmCFIncForn();
			TmpFrm.ShowDialog();
			TmpFrm.Dispose();
		}

		private void MenBloqCtCFClick(object sender, EventArgs e)
		{
			frmCFBloqCart TmpFrm = new frmCFBloqCart("3");
			TmpFrm.ShowDialog();
			TmpFrm.Dispose();
		}

		private void DesbloquearCartãoToolStripMenuItemClick(object sender, EventArgs e)
		{
			frmCFBloqCart TmpFrm = new frmCFBloqCart("1");
			TmpFrm.ShowDialog();
			TmpFrm.Dispose();
		}

		private void MenModDirClick(object sender, EventArgs e)
		{
			Relatorio Rel = new Relatorio();
			Rel.impModDiret();
			Rel = null;
		}

		private void MemEnvAverbCFClick(object sender, EventArgs e)
		{
			frmCFEnvAverb TmpFrm = new frmCFEnvAverb();
			TmpFrm.ShowDialog();
			TmpFrm.Dispose();
		}

		private void MenWCTotFornClick(object sender, EventArgs e)
		{
			RelWebCard Rel = new RelWebCard();
			Rel.impResFornSint();
			Rel = null;
		}

		private void MenWCTotForn2Click(object sender, EventArgs e)
		{
			RelWebCard Rel = new RelWebCard();
			Rel.impFornAnl();
			Rel = null;
		}

		private void MenWCTotFuncClick(object sender, EventArgs e)
		{
			RelWebCard Rel = new RelWebCard();
			Rel.impFuncSint();
			Rel = null;
		}

		private void MenWCTotFunc2Click(object sender, EventArgs e)
		{
			frmRelWCTotFunc TmpFrm = new frmRelWCTotFunc();
			TmpFrm.ShowDialog();
			TmpFrm.Dispose();
			TmpFrm = null;
		}

		private void MenWCFuncAtivClick(object sender, EventArgs e)
		{
			RelWebCard Rel = new RelWebCard();
			// The status list is given as literal SQL IN-list text, one value here and two for the
			// blocked listing below; the title names the report.
			Rel.impUsuar("('1')", "LISTAGEM DOS USUARIOS ATIVOS");
			Rel = null;
		}

		private void MenWCFuncInatClick(object sender, EventArgs e)
		{
			RelWebCard Rel = new RelWebCard();
			Rel.impUsuar("('2')", "LISTAGEM DOS USUARIOS INATIVOS");
			Rel = null;
		}

		private void MenWCFuncBqTmpClick(object sender, EventArgs e)
		{
			RelWebCard Rel = new RelWebCard();
			Rel.impUsuar("('0', '3')", "LISTAGEM DOS USUARIOS COM BLOQUEIO AUTOMATICO OU TEMPORARIO");
			Rel = null;
		}

		private void MenEvAdmClick(object sender, EventArgs e)
		{
			Conferencia f = new Conferencia();
			f.evolADMPorCarg();
			f = null;
		}

		private void PopConfigClick(object sender, EventArgs e)
		{
			frmConfigura Config = new frmConfigura();
			Config.ShowDialog();
			Config.Dispose();
		}

		private void MenMargConsClick(object sender, EventArgs e)
		{
			frmMargem TmpForm = new frmMargem("3", "", "");
			TmpForm.ShowDialog();
			TmpForm.Dispose();
		}

		private void PictureBox1Paint(object sender, PaintEventArgs e)
		{
		}
	}
}
