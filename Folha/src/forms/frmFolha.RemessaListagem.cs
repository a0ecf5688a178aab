/*
 * Handles the payroll form's worker-lock checkbox, the unit and bank filter fields, and the
 * building of the bank remittance listing. BtnCarrListagClick runs the gating checks and queries
 * summed event values per registration. It overlays account data on those rows, then walks them
 * grouped by registration and passes each net total to carrFunc. carrFunc either records the
 * worker in a side table of problem values or adds an item to listaFuncBco and feeds carrResBcos,
 * which keeps per-bank, per-account-type counts and sums in listResBcos. getDadBcFc reads those
 * items back by the fixed subitem positions carrFunc writes, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using Folha.classes;
using comum;
using Componentes.SYRELIN.Bases;


namespace Folha.forms {
	public partial class frmFolha : frmPadrao {
		/// <summary>
		/// Runs on Click, so Checked already holds the new state: checked means unlock (PENDE_SERVI
		/// "1"), unchecked means lock ("2"). Unlocking needs level-6 authorization when
		/// FNiv6PendConf is set, and a refusal unchecks the box again. The worker's row is found in
		/// dsFunc by both CODIG_RESUM and CODIG_VINCU of the current grid row. On Yes the value
		/// goes into that dataset row and is written through ResumoFolha.alterar; on No the
		/// checkbox flips back.
		/// </summary>
		private void CbFuncPendConfClick(object sender, EventArgs e) {
			string vlrPendent = "2";
			string msg = "Deseja bloquear o servidor para alterações?";
			if (cbFuncPendConf.Checked) {
				vlrPendent = "1";
				msg = "Deseja desbloquear o servidor para alterações?";
				bool v = true;
				if (FNiv6PendConf)
					v = frmLogin.Autoriza(folha, 6);
				if (!v) {
					cbFuncPendConf.Checked = false;
					return;
				}
			}
			DataRow[] linhaFunc = dsFunc.Tables[0].Select("CODIG_RESUM = '" + listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString() + "' and CODIG_VINCU = '" +
				listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString() + "'");
			if (linhaFunc.Length > 0)
				if (MessageBox.Show(msg, "Acme Software",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
					linhaFunc[0]["PENDE_SERVI"] = vlrPendent;
					ResumoFolha reg = new ResumoFolha();
					reg.Chave.Value = linhaFunc[0]["CODIG_RESUM"].ToString();
					reg.ChavFol.Value = folha.Chave.Value.ToString();
					reg.setVlrObjChave();
					reg.Pendente.Value = vlrPendent;
					reg.alterar();
					reg = null;
					// The lock state passed on is read from the current grid row's PENDE_SERVI
					// cell, not from vlrPendent.
					bloqDesbItem(listFunc.CurrentRow.Cells["PENDE_SERVI"].Value.ToString().Equals("2"));
					// Unlocked rows are drawn black and locked rows red.
					if (cbFuncPendConf.Checked)
						listFunc.CurrentRow.DefaultCellStyle.ForeColor = Color.Black;
					else
						listFunc.CurrentRow.DefaultCellStyle.ForeColor = Color.Red;
				}
				else
					cbFuncPendConf.Checked = !cbFuncPendConf.Checked;
		}

		/// <summary>
		/// One checkbox drives the visibility of all four guide option controls.
		/// </summary>
		private void CbGuiaInssClick(object sender, EventArgs e) {
			gbOpcGuia.Visible = cbGuiaInss.Checked;
			gbOpcSoPasep.Visible = cbGuiaInss.Checked;
			gbComposic.Visible = cbGuiaInss.Checked;
			ChBxExbSitFcGuia.Visible = cbGuiaInss.Checked;
		}

		/// <summary>
		/// After the code is resolved through Funcao.saiCpoCod, a code other than empty or "0"
		/// reorders the payroll. In unit-detail mode it also ticks only the detail rows whose first
		/// cell equals the code, untimes the rest, and moves the grid to that row. An empty code in
		/// unit-detail mode ticks every row, while "0" changes nothing further.
		/// </summary>
		private void EdtCodUCImpLeave(object sender, EventArgs e) {
			Funcao.saiCpoCod(new UnidControl(), edtCodUCImp, edtDescUCImp, 0, 1);
			if (!edtCodUCImp.Text.Equals("") && !edtCodUCImp.Text.Equals("0")) {
				ajustOrdFolha(edtCodUCImp.Text);
				if (rbDet_UC.Checked) {
					for (int i = 0; i < listDetalhes.RowCount; i++)
						if (listDetalhes.Rows[i].Cells[0].Value.ToString().Equals(edtCodUCImp.Text)) {
							listDetalhes.Rows[i].Cells["OPC"].Value = true;
							
							// A matching row also copies the code and description into the
							// edtCodUC/edtDescUC pair.
							edtCodUC.Text = edtCodUCImp.Text;
							edtDescUC.Text = edtDescUCImp.Text;
						}
						else
							listDetalhes.Rows[i].Cells["OPC"].Value = false;
					utils.posDGV(listDetalhes, 0, edtCodUCImp.Text);
				}
			}
			else if (edtCodUCImp.Text.Equals("") && rbDet_UC.Checked)
				for (int i = 0; i < listDetalhes.Rows.Count; i++)
					listDetalhes.Rows[i].Cells["OPC"].Value = true;
		}

		private void BtnUCClick(object sender, EventArgs e) {
			Funcao.clicBtnCons(new UnidControl(), edtCodUCImp, edtDescUCImp, 0, 1);
		}

		/// <summary>
		/// The plus key in an empty code field opens the same lookup as the button.
		/// </summary>
		private void EdtCodUCImpKeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Oemplus && edtCodUCImp.Text.Trim().Equals(""))
				BtnUCClick(null, null);
		}

		/// <summary>
		/// A positive numeric code is zero-padded to three digits, e.g. "1" becomes "001", and
		/// forces the checking-account filter. An empty, zero or non-numeric code moves the filter
		/// to "all" only if the checking-account option was selected.
		/// </summary>
		private void EdtCodBcoLeave(object sender, EventArgs e) {
			Funcao.saiCpoCod(new Banco(), edtCodBco, edtDescBco, 0, 1);
			int bco = 0;
			int.TryParse(edtCodBco.Text, out bco);
			if (bco > 0) {
				edtCodBco.Text = edtCodBco.Text.PadLeft(3, '0');
				rbExFc_CCta.Checked = true;
			}
			else if (rbExFc_CCta.Checked)
				rbExFc_Todos.Checked = true;
		}

		private void BtnBancoClick(object sender, EventArgs e) {
			Funcao.clicBtnCons(new Banco(), edtCodBco, edtDescBco, 0, 1);
		}

		private void EdtCodBcoKeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Oemplus && edtCodBco.Text.Trim().Equals(""))
				BtnBancoClick(null, null);
		}

		/// <summary>
		/// Removes all spaces, then, when a hyphen exists past the first character, prepends zeros
		/// until the hyphen sits at index 4. For example, "12-3" becomes "012-3" and then "0012-3".
		/// Values with no hyphen, a leading hyphen or a hyphen already at index 4 or later come
		/// back with only the spaces removed.
		/// </summary>
		private string getAgenAjust(string agencia) {
			string rslt = agencia.Trim();
			rslt = rslt.Replace(" ", "");
			if (rslt.IndexOf("-") > 0)
				while (rslt.IndexOf("-") < 4)
					rslt = "0" + rslt;
			return rslt;
		}

		/// <summary>
		/// Receives one registration's net value. Negative values go only to tblNegat and are
		/// neither listed nor totalled. When soNegativ is set, nothing is listed. Otherwise the
		/// item's subitems are written in the order getDadBcFc expects: registration, name, bank,
		/// agency, account, type, value, CPF, gross income. semCtaComRem collects registrations
		/// that have a remittance agreement but no account.
		/// </summary>
		private void carrFunc(double valor, DataRow reg, ref DataTable tblNegat, bool soNegativ, ref string semCtaComRem, double rendBrut) {
			valor = Math.Round(valor, 2);
			if (valor < 0) {
				DataRow lin = tblNegat.NewRow();
				lin["MATRICULA"] = reg["CODIG_VINCU"].ToString();
				lin["NOME"] = reg["NOMES_SERVI"].ToString();
				lin["VALOR"] = valor.ToString("n");
				tblNegat.Rows.Add(lin);
				lin = null;
				return;
			}
			// For this one principal company registration, a zero value is also recorded in
			// tblNegat, but only when soNegativ is set.
			if (Empresa.CnpjPrinc.Equals("05421300000168")) {
				if (valor == 0 & soNegativ) {
					DataRow lin = tblNegat.NewRow();
					lin["MATRICULA"] = reg["CODIG_VINCU"].ToString();
					lin["NOME"] = reg["NOMES_SERVI"].ToString();
					lin["VALOR"] = valor.ToString("n");
					tblNegat.Rows.Add(lin);
					lin = null;
				}
			}
			if (soNegativ)
				return;
			ListViewItem it = new ListViewItem(reg["CODIG_VINCU"].ToString());
			listaFuncBco.Items.Add(it);
			it.SubItems.Add(reg["NOMES_SERVI"].ToString());
			it.SubItems.Add(reg["BANCO_SERVI"].ToString());
			it.SubItems.Add(getAgenAjust(reg["AGENC_SERVI"].ToString()));
			it.SubItems.Add(reg["CONTA_SERVI"].ToString());
			it.SubItems.Add(reg["TPCTA_SERVI"].ToString().ToUpper());
			it.SubItems.Add(valor.ToString("n"));
			it.SubItems.Add(reg["CPF_SERVI"].ToString());
			it.SubItems.Add(rendBrut.ToString("n"));
			// An item starts checked only when CONVE_BANCO is empty. Any other item is red and
			// also unticks the "all" checkbox.
			it.Checked = reg["CONVE_BANCO"].ToString().Equals("");
			if (!it.Checked) {
				it.ForeColor = Color.Red;
				if (chBxTodos.Checked)
					chBxTodos.Checked = false;
			}
			// A checked item with no bank is unchecked and drawn grey.
			if (it.Checked && reg["BANCO_SERVI"].ToString().Equals("")) {
				it.Checked = false;
				it.ForeColor = Color.Gray;
			}
			// The yellow case takes precedence over red or grey colouring. Its registration is
			// appended as a quoted list fragment with single quotes doubled.
			if (reg["CONTA_SERVI"].ToString().Trim().Equals("") && !reg["CONVE_BANCO"].ToString().Equals("")) {
				it.ForeColor = Color.Yellow;
				// The caller seeds the string with "'", so after registrations A and B it reads
				// 'A','B',' and the caller's Remove(Length - 2) leaves 'A','B'.
				semCtaComRem += reg["CODIG_VINCU"].ToString().Replace("'", "''") + "','";
			}
			// The form totals count every listed item, checked or not, and the caller reformats
			// the total to "n" at the end.
			edtTotBco.Text = (Funcoes.StrToCurr(edtTotBco.Text) + valor).ToString();
			edtQtdBco.Text = (Funcoes.StrToInt(edtQtdBco.Text) + 1).ToString();
			// Unchecked items that have a bank enter the bank summary with zero count and value.
			// Bankless items still add 1 and their value under the blank bank.
			int ctPas = 1;
			if (!it.Checked && !reg["BANCO_SERVI"].ToString().Equals("")) {
				valor = 0;
				ctPas = 0;
			}
			carrResBcos(reg["BANCO_SERVI"].ToString(), reg["TPCTA_SERVI"].ToString(), ctPas, valor);
		}

		/// <summary>
		/// Adds a row only when the value is strictly above vlrMin. The target table must also have
		/// a SECRETARIA column.
		/// </summary>
		private void carrFuncAcimDe(double valor, double vlrMin, DataRow reg, ref DataTable tblNegat) {
			if (valor > vlrMin) {
				DataRow lin = tblNegat.NewRow();
				lin["SECRETARIA"] = reg["CODIG_EMPRE"].ToString();
				lin["MATRICULA"] = reg["CODIG_VINCU"].ToString();
				lin["NOME"] = reg["NOMES_SERVI"].ToString();
				lin["VALOR"] = valor.ToString("n");
				tblNegat.Rows.Add(lin);
				lin = null;
				return;
			}
		}

		/// <summary>
		/// Rebuilds one worker's bank data from listaFuncBco by subitem position. An empty type
		/// defaults to 'C'.
		/// </summary>
		private DadBcFunc getDadBcFc(int idxLista) {
			DadBcFunc rslt = new DadBcFunc();
			rslt.Matricula = listaFuncBco.Items[idxLista].Text;
			rslt.Nome = listaFuncBco.Items[idxLista].SubItems[1].Text;
			rslt.Banco = listaFuncBco.Items[idxLista].SubItems[2].Text;
			rslt.Agencia = listaFuncBco.Items[idxLista].SubItems[3].Text;
			rslt.Conta = listaFuncBco.Items[idxLista].SubItems[4].Text;
			if (!listaFuncBco.Items[idxLista].SubItems[5].Text.Equals(""))
				rslt.TpCta = listaFuncBco.Items[idxLista].SubItems[5].Text[0];
			else
				rslt.TpCta = 'C';
			// With FLibAgSemCta set, a worker at the same agency as edtAgenc (digits only) with no
			// account gets edtConta as a checking account.
			if (FLibAgSemCta) ////Libera                     Igual                                Sem Conta
				if (Funcao.soNumero(edtAgenc.Text).Equals(Funcao.soNumero(rslt.Agencia)) && rslt.Conta.Equals("")) {
					rslt.TpCta = 'C';
					rslt.Conta = edtConta.Text;
				}
			// Dots are stripped before parsing, so a listed "1.234,56" reaches StrToCurr as
			// "1234,56".
			rslt.Valor = Funcoes.StrToCurr(listaFuncBco.Items[idxLista].SubItems[6].Text.Replace(".", ""));
			rslt.Cpf = listaFuncBco.Items[idxLista].SubItems[7].Text;
			rslt.RendBruta = Funcoes.StrToCurr(listaFuncBco.Items[idxLista].SubItems[8].Text.Replace(".", ""));
			return rslt;
		}

		/// <summary>
		/// Accumulates one row per bank and type pair. The type is upper-cased and blanked when
		/// there is no bank, so all bankless workers share one row. The bank code is padded to
		/// three digits. With an empty grid a new typed table is built. Otherwise the table is
		/// pulled back from the grid and the pair is looked up. For example, calls ("1","c",1,100)
		/// and ("1","c",1,50) leave one row 001/C with QTDE 2 and VALOR 150.
		/// </summary>
		private void carrResBcos(string bco, string tipo, int qtde, double valor) {
			tipo = tipo.ToUpper();
			if (bco.Equals("") && !tipo.Equals(""))
				tipo = "";
			if (!bco.Trim().Equals(""))
				bco = bco.PadLeft(3, '0');
			DataTable dt = new DataTable();
			Banco bc = new Banco();
			if (listResBcos.Rows.Count == 0) {
				dt.Columns.Add("BANCO");
				dt.Columns.Add("DESCRICAO");
				dt.Columns.Add("TIPO");
				dt.Columns.Add("QTDE", typeof(int));
				dt.Columns.Add("VALOR", typeof(double));
				DataRow linha = dt.NewRow();
				linha["BANCO"] = bco;
				bc.Chave.Value = bco;
				if (bc.setVlrObjChave())
					linha["DESCRICAO"] = bc.Nome.Value.ToString();
				else
					linha["DESCRICAO"] = "";
				linha["TIPO"] = tipo;
				linha["QTDE"] = qtde;
				linha["VALOR"] = valor;
				dt.Rows.Add(linha);
			}
			else {
				dt = utils.getTblDGV(listResBcos);
				DataRow linha = utils.getLinhaTBL(dt, "BANCO", bco);
				DataRow[] rows = dt.Select("BANCO = '" + bco + "' and TIPO = '" + tipo + "'");
				if (rows.Length == 0) {
					linha = dt.NewRow();
					linha["BANCO"] = bco;
					bc.Chave.Value = bco;
					if (bc.setVlrObjChave())
						linha["DESCRICAO"] = bc.Nome.Value.ToString();
					else
						linha["DESCRICAO"] = "";
					linha["TIPO"] = tipo;
					linha["QTDE"] = qtde;
					linha["VALOR"] = valor.ToString("n");
					dt.Rows.Add(linha);
				}
				else {
					linha = rows[0];
					linha["QTDE"] = Funcoes.StrToInt(linha["QTDE"].ToString()) + qtde;
					linha["VALOR"] = (Funcoes.StrToCurr(linha["VALOR"].ToString()) + valor).ToString("n");
				}
				rows = null;
			}
			// Rebinding resets the columns, so widths and formats are reapplied after every call.
			listResBcos.DataSource = dt;
			listResBcos.Columns["BANCO"].Width = 50;
			listResBcos.Columns["DESCRICAO"].Width = 150;
			listResBcos.Columns["TIPO"].HeaderText = "TP";
			listResBcos.Columns["TIPO"].Width = 35;
			listResBcos.Columns["TIPO"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			listResBcos.Columns["QTDE"].Width = 40;
			listResBcos.Columns["QTDE"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			listResBcos.Columns["VALOR"].Width = 95;
			listResBcos.Columns["VALOR"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			listResBcos.Columns["VALOR"].DefaultCellStyle.Format = "n";
			bco = null;			
			dt = null;
		}

		/// <summary>
		/// Overwrites bank, agency, account and type in each tblOrig row whose nomCpoMatric equals
		/// a CODIG_VINEX that has a non-null bank. cpoCtaOrig maps by position to the four source
		/// fields, so it needs at least four entries. Target columns that do not exist are skipped,
		/// and an empty tblOrig returns before any query.
		/// </summary>
		public static void ajusCtaServ(DataTable tblOrig, string nomCpoMatric, string[] cpoCtaOrig) {
			if (tblOrig.Rows.Count < 1) return;
			DataSet ds = infoBD.ObjConexao.getDataSet("select CODIG_VINEX, BANCO_SERVI, AGENC_SERVI, CONTA_SERVI, TPCTA_SERVI from SERVI_VINCU_EX where not BANCO_SERVI is null",
				ref infoBD.Conn);
			DataRow[] linhas;
			string[] cpoOrig = new string[] { "BANCO_SERVI", "AGENC_SERVI", "CONTA_SERVI", "TPCTA_SERVI" };
			foreach (DataRow reg in ds.Tables[0].Rows) {
				linhas = tblOrig.Select(nomCpoMatric + " = '" + reg["CODIG_VINEX"].ToString() + "'");
				foreach (DataRow linOrig in linhas)
					for (int i = 0; i < cpoOrig.Length; i++)
						if (Funcoes.columExist(linOrig, cpoCtaOrig[i]))
							linOrig[cpoCtaOrig[i]] = reg[cpoOrig[i]].ToString();
				linhas = null;
			}
			ds.Dispose();
			ds = null;
		}

		/// <summary>
		/// Refuses an open payroll (status "1") or a global lock before disabling the button. A
		/// failed mandatory checklist stops the load. Failures in the ordinary checklist, and for
		/// one company registration the meal-allowance checklist, need level-6 authorization. The
		/// button is re-enabled before each later return.
		/// </summary>
		private void BtnCarrListagClick(object sender, EventArgs e) {
			if (folha.Status.Value.ToString().Equals("1")) {
				MessageBox.Show("Essa folha está em aberto. Solicite autorização do Administrador!");
				return;
			}
			if (frmPrincipal.FBloqFech) {
				Funcao.msgErroSimpl("Sistema bloqueado para envio de remessas! Favor entrar com contato com a Acme Software");
				return;
			}
			btnCarrListag.Enabled = false;
			if (rbDet_Setor.Checked)
				filt_Vincul_UC_UO();
			if (!checkListObrigat(false)) { ////Antes de carregar as listagem, verifica o check_list obrigatório
				MessageBox.Show("O Check-List obrigatório encontrou pendência. A Remessa só poderá ser gerada, após solucionar a(s) pendência(s)!");
				btnCarrListag.Enabled = true;
				return;
			}
			if (!checkList(false)) {
				MessageBox.Show("O Check-List encontrou pendência. Liberar sem correção,\nsomente com a autorização do Administrador!");
				if (!frmLogin.Autoriza(folha, 6)) {
					btnCarrListag.Enabled = true;
					return;
				}
			}
			if (Empresa.Cnpj.Equals("22980999000115")) {
				if (!checkListAlim()) {
					MessageBox.Show("O Check-List do Auxílio Alimentação encontrou pendência. Liberar sem correção,\nsomente com a autorização do Administrador!");
					if (!frmLogin.Autoriza(folha, 6)) {
						btnCarrListag.Enabled = true;
						return;
					}
				}
			}
			utils.inicParada("AGUARDE, Carregando a Lista...");
			ajustEmpPorUC("");
			listaFuncBco.Items.Clear();
			listResBcos.Columns.Clear();
			edtTotBco.Text = "0";
			edtQtdBco.Text = "0";
			chBxTodos.Checked = true;
			string semCtaComRem = "";
			// The query yields one summed row per registration, event type and APLIC_PREVI value.
			// Ordering by name then registration keeps each registration's rows contiguous, which
			// the grouping loop below depends on.
			string sql = "select RF.CODIG_VINCU, RF.CONVE_BANCO, S.NOMES_SERVI, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI, S.TPCTA_SERVI, S.CPF_SERVI, " +
				"IT.TIPO_EVENT, TP.APLIC_PREVI, sum(IT.VALOR_EVENT) as TOTAL ";
			sql += "from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
				"join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
				"join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE ";
			string wher = "";
			// Extra setting ARQUNREMBCO "1" takes the whole payroll. Otherwise the personalised
			// filter is used, falling back to the summary filter when it is empty.
			if (utils.getCfgExtra("ARQUNREMBCO", -1, "2").Equals("1"))
				wher = "where RF.CODIG_FOLHA = " + folha.Chave.Value.ToString();
			else {
				wher = getWherPers(true);
				if (wher.Trim().Equals(""))
					wher = "where " + getWherResPers(true);
			}
			sql += " " + wher + " group by RF.CODIG_VINCU, RF.CONVE_BANCO, S.NOMES_SERVI, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI, S.TPCTA_SERVI, S.CPF_SERVI, " +
				"IT.TIPO_EVENT, TP.APLIC_PREVI ";
			sql += "order by S.NOMES_SERVI, RF.CODIG_VINCU";
			DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
			int totX = 0;
			string xmlTmp = infoBD.frmPrin.getXMLMemor(getTitMatrChec(), ref totX);
			DataSet dsTemp = null;
			// A saved selection is offered only when the listing is not already filtered. Using it
			// requires confirming frmExibFuncFil, and cancelling aborts the load.
			if (!xmlTmp.Equals("") && !taFiltrado())
				if (MessageBox.Show("Existe uma seleção salva na memória. Deseja utilizá-la para essa listagem?", "Acme Software", MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.No)
					xmlTmp = "";
			if (!xmlTmp.Equals("")) {
				utils.finalParada();
				dsTemp = Funcoes.getDsXML(xmlTmp);
				frmExibFuncFil frmFil = new frmExibFuncFil("", "", true, true);
				if (frmFil.ShowDialog() != DialogResult.OK) {
					dsTemp.Dispose();
					frmFil.Dispose();
					btnCarrListag.Enabled = true;
					return;
				}
				frmFil.Dispose();
				utils.inicParada("Carregando a Lista com dados da memória...");
				frmExibFuncFil.ajustTblTempor(ds.Tables[0], dsTemp);
				dsTemp.Dispose();
				dsTemp = null;
			}
			// Account data is layered in order: SERVI_VINCU_EX first, then, if accepted, bank,
			// agency and account (not type) from the linked payroll's RESUMO_FOLHA.
			ajusCtaServ(ds.Tables[0], "CODIG_VINCU", new string[] { "BANCO_SERVI", "AGENC_SERVI", "CONTA_SERVI", "TPCTA_SERVI" });
			if (!folha.Chave.Value.ToString().Equals(folha.FolVinc.Value.ToString())) {
				Folha fol = new Folha();
				fol.Chave.Value = folha.FolVinc.Value.ToString();
				if (fol.setVlrObjChave())
					if (MessageBox.Show("Deseja associar as contas da folha atual à folha: " + fol.Titulo.Value.ToString() + "?", "Acme Software",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
						sql = "select RF.CODIG_VINCU, RF.BANCO_SERVI, RF.AGENC_SERVI, RF.CONTA_SERVI from RESUMO_FOLHA RF where RF.CODIG_FOLHA = " +
							fol.Chave.Value.ToString();
						DataSet ds2 = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
						foreach (DataRow linha in ds.Tables[0].Rows) {
							DataRow linAnteriro = utils.getLinhaTBL(ds2.Tables[0], "CODIG_VINCU", linha["CODIG_VINCU"].ToString());
							if (linAnteriro != null) {
								linha["BANCO_SERVI"] = linAnteriro["BANCO_SERVI"].ToString();
								linha["AGENC_SERVI"] = linAnteriro["AGENC_SERVI"].ToString();
								linha["CONTA_SERVI"] = linAnteriro["CONTA_SERVI"].ToString();
							}
							linAnteriro = null;
						}
						ds2.Dispose();
						ds2 = null;
					}
				fol = null;
			}
			Visible = false;
			bool soDestac = false;
			double vlrLiq = 0;
			double vlrDesc = 0;
			double vlrRendBrut = 0;
			string matricAnt = "";
			// Starts with a single quote so carrFunc can append 'X',' fragments.
			string matr = "'";
			DataRow ultReg = null;
			DataTable tblNegat = new DataTable();
			tblNegat.Columns.Add("MATRICULA");
			tblNegat.Columns.Add("NOME");
			tblNegat.Columns.Add("VALOR");
			FCancProcFol = true;
			// Control break: values are summed while the registration repeats and flushed to
			// carrFunc when it changes. For example, V 3000 (APLIC_PREVI "1"), V 200 and a
			// discount of 500 give carrFunc(2700, …, 3000).
			foreach (DataRow reg in ds.Tables[0].Rows) {
				// On cancel the sums are zeroed, so the final flush passes 0. soDestac then clears
				// the list afterwards.
				if (utils.cancParada(ds.Tables[0].Rows.Count, true)) {
					soDestac = true;
					vlrLiq = 0;
					vlrDesc = 0;
					vlrRendBrut = 0;
					break;
				}
				reg["CONTA_SERVI"] = Funcoes.remZerEsq(reg["CONTA_SERVI"].ToString());
				if (!matricAnt.Equals("") && !matricAnt.Equals(reg["CODIG_VINCU"].ToString())) {
					carrFunc(vlrLiq - vlrDesc, ultReg, ref tblNegat, false, ref matr, vlrRendBrut);
					vlrLiq = 0;
					vlrDesc = 0;
					vlrRendBrut = 0;
				}
				double vlrT = Funcoes.StrToCurr(reg["TOTAL"].ToString());
				if (reg["TIPO_EVENT"].ToString().Equals("V")) {
					 vlrLiq += vlrT;
					 if (reg["APLIC_PREVI"].ToString().Equals("1"))
						 vlrRendBrut += vlrT;
				}
				else
					vlrDesc += vlrT;
				matricAnt = reg["CODIG_VINCU"].ToString();
				ultReg = reg;
			}
			if (ultReg != null)
				carrFunc(vlrLiq - vlrDesc, ultReg, ref tblNegat, false, ref matr, vlrRendBrut);
			FCancProcFol = false;
			ds.Dispose();
			ds = null;
			Visible = true;
			// Any negative value also empties the worker list and totals, while the bank summary
			// grid is left as built.
			if (soDestac || tblNegat.Rows.Count > 0) {
				listaFuncBco.Items.Clear();
				edtTotBco.Text = "0";
				edtQtdBco.Text = "0";
			}
			edtTotBco.Text = Funcoes.StrToCurr(edtTotBco.Text).ToString("n");
			edtBanco.Focus();
			utils.finalParada();
			if (tblNegat.Rows.Count > 0) {
				MessageBox.Show("Existe Funcionário com valor negativo!!!", "Acme Software");
				frmExibCons frm = new frmExibCons("Valores Negativos", tblNegat, 570, new int[] { 20, 40, 19 });
				frm.ShowDialog();
				frm.Dispose();
			}
			tblNegat = null;
			// Length above 2 means at least one registration was collected. Confirming clears bank
			// data and CONVE_BANCO for those rows in this payroll and reloads. On the reload their
			// empty CONVE_BANCO no longer meets the yellow test.
			if (matr.Length > 2) {
				matr = matr.Remove(matr.Length - 2);
				if (MessageBox.Show("Os funcionários com cor amarela, estão sem conta no cadastro e com remessa gerada na folha." +
						"\nDeseja remover os dados bancários constante dos mesmos na folha atual?", "Acme Software",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
					sql = "update RESUMO_FOLHA RF set RF.BANCO_SERVI = null, RF.AGENC_SERVI = null, RF.CONTA_SERVI = null, RF.REMES_SERVI = null, " +
						"RF.CONVE_BANCO = null where RF.CODIG_FOLHA = " + folha.Chave.Value.ToString() + " and RF.CODIG_VINCU in (" + matr + ")";
					folha.ExecBco.alterBD(sql);
					BtnCarrListagClick(null, null);
				}
			}
			btnCarrListag.Enabled = true;
			if (listaFuncBco.Items.Count > 0) {
				listaFuncBco.Focus();
				listaFuncBco.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Each click flips the direction regardless of which column was clicked, then sorts by the
		/// clicked column.
		/// </summary>
		public static void ordListView(ListView lista, ColumnClickEventArgs e) {
			lista.Sorting = lista.Sorting.Equals(SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
			lista.ListViewItemSorter = new classes.OrdenaListView(lista.Sorting, e.Column);
			lista.Sort();
		}

		private void ListaFuncBcoColumnClick(object sender, ColumnClickEventArgs e) {
			ordListView(listaFuncBco, e);
		}

		/// <summary>
		/// Unticking unchecks each checked item and refreshes its summary by index. Ticking checks
		/// all items, clears the summary columns and refreshes from every item. FCancProcFol stays
		/// true while either loop runs.
		/// </summary>
		private void ChBxTodosClick(object sender, EventArgs e) {
			FCancProcFol = true;
			listaFuncBco.Focus();
			if (!chBxTodos.Checked) {
				for (int i = 0; i < listaFuncBco.Items.Count; i++) {
					if (listaFuncBco.Items[i].Checked) {
						listaFuncBco.Items[i].Checked = false;
						attListBco(i);
					}
				}
			}
			else {
				utils.checkListView(listaFuncBco, chBxTodos.Checked);
				listResBcos.Columns.Clear();
				for (int i = 0; i < listaFuncBco.Items.Count; i++)
					attListBco(i);
			}
			FCancProcFol = false;
		}
	}
}
