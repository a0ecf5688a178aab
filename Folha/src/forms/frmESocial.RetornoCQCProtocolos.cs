/*
 * Reads a semicolon-separated CQC return file, lists each servidor with error columns, marks the
 * servidores with no error column as checked in SERVIDOR, and lets the user view, filter, correct
 * and export those errors. FTblRetCQC holds the parsed return and is shared by the read, detail
 * and export handlers, so btnLetRetCQC_Click must run before the others can show anything.
 * FTblListServCQC holds the per-servidor error grid that read builds. The file also prints a
 * receipt for a sent eSocial protocol from the XML files in its send folder. It moves a sent
 * record and its XML files between bases of the same institution as an .exp file, checking CNPJ,
 * receipt and protocol before inserting or updating.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Folha.classes;


using System.IO;
using System.Data;
using System.Text;
using comum;
using System.Diagnostics;
using Componentes.SYRELIN.Bases;


namespace Folha.forms
{
	public partial class frmESocial : frmDialogo
	{
		/// <summary>
		/// Parses the return into FTblRetCQC and builds two tables from it: the servidor error
		/// grid, and a filter table that counts errors per field.
		/// </summary>
		private void btnLetRetCQC_Click(object sender, EventArgs e)
		{
			// Clearing the shared table first means a failed or empty read leaves no stale return
			// for the detail and export handlers.
			FTblRetCQC = null;
			lblQtdCQCErr.Text = "";
			try
			{
				// Any exception while parsing lands in the catch, which reports it and leaves
				// FTblRetCQC null, so the null check below returns before anything is built.
				FTblRetCQC = comum.Funcoes.getTblCsv(edtArqRetCQC.Text, ';');
			}
			catch
			{
				Funcao.msgErroSimpl("Erro ao tentar abrir o arquivo de retorno!");
				FTblRetCQC = null;
			}

			if (FTblRetCQC == null)
				return;
			else if (FTblRetCQC.Rows.Count == 0)
			{
				Funcao.msgErroSimpl("Nenhum servidor foi localizado na tabela!");
				FTblRetCQC.Dispose();
				FTblRetCQC = null;
				return;
			}
			else
			{
				// Only the read and filter buttons are re-enabled at the end of this method.
				btnLetRetCQC.Enabled = false;
				btnCorrCQC.Enabled = false;
				btnExpCQC.Enabled = false;
				btnFiltErro.Enabled = false;

				utils.inicParada("Aguarde, analisando o retorno...");

				// StCam and StObs are parallel arrays. StCam[a] is the token searched in the
				// column names and the suffix of an E_ column. StObs[a] is the label shown for
				// that field in the filter grid.
				string[] StCam = { "CPF", "NIS", "NOME", "DN", "UF", "Municipio", "Mae" };
				string[] StObs = { "CPF", "NIS (Pasep)", "Nome do Servidor", "Data de Nascimento", "Estado do Nascimento", "Municipio do Nascimento", "Nome da Mae" };

				// Inclui as colunas que serão apresentadas em tela
				FTblListServCQC = new DataTable();
				// The grid has CPF, Nome, one E_ flag per StCam entry, and E_Outro for error
				// columns that match no token. These names must match "E_" + StObsFim below.
				FTblListServCQC.Columns.Add("CPF");
				FTblListServCQC.Columns.Add("Nome");
				foreach (string St in StCam)
					FTblListServCQC.Columns.Add("E_" + St);
				FTblListServCQC.Columns.Add("E_Outro");

				bool vOk;
				string StNome = "";
				string StCamp;
				string StObsFim;
				object Obj;
				DataRow Ln = null;
				DataRow LnCamp = null;
				Servidor Serv = new Servidor();
				bool LnNovo = false;

				// Carrega a tabela de filtro de erros | Os parametros são: Nome do Campo, Observação a ser exibido no DataGridView, Quantidade de Erros do Campo
				DataTable tblFiltrErro = new DataTable();
				// There is one row per error field. Campo holds the StCam token, OBS its label,
				// Qtde the number of error columns of that field over all rows, and OPC the
				// checkbox read by the export.
				tblFiltrErro.Columns.Add("Campo");
				tblFiltrErro.Columns.Add("OBS");
				tblFiltrErro.Columns.Add("Qtde", typeof(int));
				tblFiltrErro.Columns.Add("OPC", typeof(bool));

				// Ler linhas
				foreach (DataRow Row in FTblRetCQC.Rows)
				{
					utils.cancParada(FTblRetCQC.Rows.Count);
					// Rows whose CPF has no digit are skipped, so they are neither listed nor
					// marked as checked in the database.
					if (!Funcao.soNumero(Row["CPF"].ToString()).Equals(""))
					{
						// vOk stays true only if no column of the row passes ehCpoCodCErro. LnNovo
						// makes a row with several error columns share one grid row.
						vOk = true;
						LnNovo = false;

						// Ler campos
						for (int i = 0; i < FTblRetCQC.Columns.Count; i++)
						{
							// Leitura de campo com erro
							if (ehCpoCodCErro(Row, FTblRetCQC.Columns[i].ColumnName))
							{
								// These defaults stand when no StCam token occurs in the column
								// name, so the error goes to E_Outro and to an "Outro" filter row.
								StObsFim = "Outro";
								StCamp = "Outro(s) campo(s)";

								// Caso não tenha, inclui uma nova linha de exibição
								if (!LnNovo)
								{
									Ln = FTblListServCQC.NewRow();
									LnNovo = true;
								}

								// Verifica qual o campo correspondente com Erro
								// The field named last in the column name wins, e.g. COD_CNIS_DN is a birth date error
								int vPosCam = -1;
								for (int a = 0; a < StCam.Length; a++)
								{
									// Both the token as written and its upper-case form are
									// searched, because tokens like "Mae" are mixed case. Example:
									// COD_UF_MUNIC_INV finds UF at 4 and no MUNICIPIO, so it maps
									// to UF. COD_CPF_NOME finds CPF at 4 and NOME at 8, so NOME
									// wins.
									int vPosAtu = Math.Max(FTblRetCQC.Columns[i].ColumnName.LastIndexOf(StCam[a], StringComparison.Ordinal), FTblRetCQC.Columns[i].ColumnName.LastIndexOf(StCam[a].ToUpper(), StringComparison.Ordinal));
									if (vPosAtu > vPosCam)
									{
										vPosCam = vPosAtu;
										StCamp = StObs[a];
										StObsFim = StCam[a];
									}
								}

								// Several error columns of the same field set the same cell, so
								// the grid shows one X per field.
								Ln["E_" + StObsFim] = "X";
								vOk = false;

								// Verificar se já existe a linha dos filtros de erros
								LnCamp = utils.getLinhaTBL(tblFiltrErro, "Campo", StObsFim);
								// getLinhaTBL finds the existing filter row for this field, so
								// each field gets one row whose Qtde grows by one per error column
								// found.
								if (LnCamp == null)
								{
									LnCamp = tblFiltrErro.NewRow();
									LnCamp["Campo"] = StObsFim;
									LnCamp["OBS"] = StCamp;
									LnCamp["Qtde"] = 1;
									LnCamp["OPC"] = true;
									tblFiltrErro.Rows.Add(LnCamp);
								}
								else
									LnCamp["Qtde"] = comum.Funcoes.StrToInt(LnCamp["Qtde"].ToString()) + 1;
							}
						}

						// A row with no error column goes to the else branch. There,
						// SERVIDOR.CQC_ESOCIAL is set to '1' for the adjusted CPF, with quotes
						// doubled. Rows with errors are only listed, not updated.
						Serv = new Servidor();

						// Inclui a linha do servidor para exibição
						if (!vOk)
						{
							StNome = "";
							// The CPF is adjusted by getCPFAjust before the lookup. When chavNula
							// reports no servidor, Nome stays empty.
							Obj = frmComp2Plan.getCPFAjust(Row["CPF"].ToString());
							Serv = Serv.getServidor(Obj);
							if (!Funcao.chavNula(Serv))
								StNome = Serv.Nome.Value.ToString();

							// The grid shows the formatted CPF, so the detail and export code
							// strips or adjusts it again before matching.
							Ln["CPF"] = Funcao.FmtCNPJ_CPF(Row["CPF"].ToString());
							Ln["Nome"] = StNome;
							FTblListServCQC.Rows.Add(Ln);
						}
						// Se o servidor estiver "correto", atualiza o campo CQC_ESOCIAL
						else
							Serv.ExecBco.alterBD("update SERVIDOR S set S.CQC_ESOCIAL = '1' where S.CPF_SERVI = '" + (frmComp2Plan.getCPFAjust(Row["CPF"].ToString()) + "").Replace("'", "''") + "'");

						Serv = null;
					}
				}

				utils.finalParada();

				// visuTblFunc presents the freshly built servidor table; the filter button makes
				// the same call later.
				visuTblFunc();

				// Column settings can only be applied after binding, because the grid creates its
				// columns from tblFiltrErro's columns.
				listFiltErrCQC.DataSource = tblFiltrErro;
				listFiltErrCQC.Show();
				listFiltErrCQC.Columns["Campo"].Visible = false;
				listFiltErrCQC.Columns["OBS"].HeaderText = "Campo com erro";
				listFiltErrCQC.Columns["OBS"].Width = 150;
				listFiltErrCQC.Columns["Qtde"].Width = 50;
				listFiltErrCQC.Columns["OPC"].HeaderText = "";
				listFiltErrCQC.Columns["OPC"].Width = 20;
				tblFiltrErro.Dispose();

				btnLetRetCQC.Enabled = true;
				// The filter button is enabled only when at least one error field was found.
				btnFiltErro.Enabled = (listFiltErrCQC.Rows.Count > 0);
			}
		}

		/// <summary>
		/// Builds one message per error column in the return rows for the CPF. When tblRetorno is
		/// null the messages go to listCampCQCErr; otherwise the table is handed back through ref,
		/// as the export does.
		/// </summary>
		private void listErrCQCServ(string cpf, ref DataTable tblRetorno)
		{
			// Busca os CPF escolhidos para mostrar o retorno
			DataRow[] Ln = FTblRetCQC.Select("CPF = '" + Funcao.soNumero(cpf) + "'");

			// Cria a tabela para os campos com Erro
			string StCam = "";
			string StLn = "";
			// The single Mensagem column is read by position, as Auxl[0], in the export's
			// observation step.
			DataTable tblErFinal = new DataTable();
			tblErFinal.Columns.Add("Mensagem");
			foreach (DataRow LnAtu in Ln)
			{
				// Ler campos
				for (int a = 0; a < FTblRetCQC.Columns.Count; a++)
				{
					StCam = FTblRetCQC.Columns[a].ColumnName;

					// Leitura de campo com erro
					if (ehCpoCodCErro(LnAtu, StCam))
					{
						// The default message names the column and its raw value. It stays for
						// unlisted columns, and for coded columns whose value is not one of the
						// handled codes. Example: COD_CNIS_DN with "2" keeps Erro no campo
						// (COD_CNIS_DN)("2").
						StLn = "Erro no campo (" + StCam + ")(\"" + LnAtu[StCam].ToString() + "\")";
						if (StCam.Equals("COD_NIS_INV"))
							StLn = "NIS inválido";
						else if (StCam.Equals("COD_CPF_INV"))
							StLn = "CPF inválido";
						else if (StCam.Equals("COD_DN_INV"))
							StLn = "Dt Nascimento inválida";
						else if (StCam.Equals("COD_UF_MUNIC_INV"))
							StLn = "Estado ou Município do Nascimento inválido";
						else if (StCam.Equals("COD_MAE_INV"))
							StLn = "Nome da Mãe inválido";
						else if (StCam.Equals("COD_CNIS_NIS"))
							StLn = "NIS inconsistente";
						else if (StCam.Equals("COD_CNIS_DN"))
						{
							// For these coded columns, "1" gives the divergence text and "3" gives
							// the already-updated text.
							if (LnAtu[StCam].ToString().Equals("1"))
								StLn = "Data de Nascimento informada diverge da existente no CNIS";
							else if (LnAtu[StCam].ToString().Equals("3"))
								StLn = "OK (Atualizado no cadastro)";
						}
						else if (StCam.Equals("COD_CNIS_OBITO"))
							StLn = "NIS com óbito no CNIS";
						else if (StCam.Equals("COD_CNIS_CPF"))
							StLn = "CPF informado diverge do existente no CNIS";
						else if (StCam.Equals("COD_CNIS_CPF_NAO_INF"))
						{
							if (LnAtu[StCam].ToString().Equals("1"))
								StLn = "CPF não preenchido no CNIS";
							else if (LnAtu[StCam].ToString().Equals("3"))
								StLn = "OK (Atualizado no cadastro)";
						}
						else if (StCam.Equals("COD_CPF_NAO_CONSTA"))
						{
							if (LnAtu[StCam].ToString().Equals("1"))
								StLn = "CPF informado não consta no Cadastro CPF";
							else if (LnAtu[StCam].ToString().Equals("3"))
								StLn = "OK (Atualizado no cadastro)";
						}
						else if (StCam.Equals("COD_CPF_NULO"))
							StLn = "CPF informado NULO no Cadastro CPF";
						else if (StCam.Equals("COD_CPF_CANCELADO"))
							StLn = "CPF informado CANCELADO no Cadastro CPF";
						else if (StCam.Equals("COD_CPF_SUSPENSO"))
							StLn = "CPF informado SUSPENSO no Cadastro CPF";
						else if (StCam.Equals("COD_CPF_DN"))
						{
							if (LnAtu[StCam].ToString().Equals("1"))
								StLn = "Data de Nascimento informada diverge da existente no Cadastro CPF";
							else if (LnAtu[StCam].ToString().Equals("3"))
								StLn = "OK (Atualizado no cadastro)";
						}
						else if (StCam.Equals("COD_CPF_NOME"))
							StLn = "NOME informado diverge do existente no Cadastro CPF";
						else if (StCam.Equals("COD_MAE_NAO_INF"))
						{
							if (LnAtu[StCam].ToString().Equals("1"))
								StLn = "Nome da Mãe não preenchido no CNIS";
							else if (LnAtu[StCam].ToString().Equals("3"))
								StLn = "OK (Atualizado no cadastro)";
						}
						else if (StCam.Equals("COD_MAE_NAO_CONSTA"))
						{
							if (LnAtu[StCam].ToString().Equals("1"))
								StLn = "Nome da Mãe não consta no Cadastro CPF";
							else if (LnAtu[StCam].ToString().Equals("3"))
								StLn = "OK (Atualizado no cadastro)";
						}
						else if (StCam.Equals("COD_UF_MUNIC_NAO_INF"))
						{
							if (LnAtu[StCam].ToString().Equals("1"))
								StLn = "UF e Município Nasc.não preenchido no CNIS";
							else if (LnAtu[StCam].ToString().Equals("3"))
								StLn = "OK (Atualizado no cadastro)";
						}
						else if (StCam.Equals("COD_UF_MUNIC_NAO_CONSTA"))
						{
							if (LnAtu[StCam].ToString().Equals("1"))
								StLn = "UF e Município nasc. não consta no Cadastro CPF";
							else if (LnAtu[StCam].ToString().Equals("3"))
								StLn = "OK (Atualizado no cadastro)";
						}
						else if (StCam.Equals("COD_ORIENTACAO_CPF"))
							StLn = "Procurar Conveniadas da RFB(1)";
						else if (StCam.Equals("COD_ORIENTACAO_NIS"))
						{
							// Only this column also handles code "2".
							if (LnAtu[StCam].ToString().Equals("1"))
								StLn = "Atualizar NIS no INSS";
							else if (LnAtu[StCam].ToString().Equals("2"))
								StLn = "Verifique os dados digitados. (PASEP no Bco do Brasil)";
							else if (LnAtu[StCam].ToString().Equals("3"))
								StLn = "OK (Atualizado no cadastro)";
						}

						// A message row is added for every error column, including those mapped to
						// the OK text.
						tblErFinal.Rows.Add(StLn);
					}
				}
			}

			// The null test selects the mode. The cell-enter handler passes null to display; the
			// export passes a new table to receive the messages.
			if (tblRetorno == null)
			{
				listCampCQCErr.DataSource = tblErFinal;
				listCampCQCErr.Show();
				listCampCQCErr.Columns["Mensagem"].Width = 500;
				listCampCQCErr.Rows[0].Height = 20;
				tblErFinal.Dispose();
			}
			else
				tblRetorno = tblErFinal;
		}

		/// <summary>
		/// The OPC value is toggled only when the last column is clicked, which after binding is
		/// OPC. An empty cell counts as unchecked, so the first click checks it.
		/// </summary>
		private void listFiltErrCQC_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == listFiltErrCQC.ColumnCount - 1) // Marcar as opções de filtros
			{
				bool vTemp = false;
				if (!listFiltErrCQC.CurrentRow.Cells["OPC"].Value.ToString().Equals(""))
					vTemp = (bool)listFiltErrCQC.CurrentRow.Cells["OPC"].Value;

				if (vTemp)
					listFiltErrCQC.CurrentRow.Cells["OPC"].Value = false;
				else
					listFiltErrCQC.CurrentRow.Cells["OPC"].Value = true;
			}
		}

		/// <summary>
		/// Rebuilds the servidor grid through visuTblFunc, the same call made after reading the
		/// return.
		/// </summary>
		private void btnFiltErro_Click(object sender, EventArgs e)
		{
			visuTblFunc();
		}

		/// <summary>
		/// Each time a cell is entered, the detail grid is refilled for that row's CPF. The null
		/// table selects the display branch.
		/// </summary>
		private void listServCQCErr_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			DataTable tblTemp = null;
			listErrCQCServ(listServCQCErr.CurrentRow.Cells["CPF"].Value.ToString(), ref tblTemp);
		}

		private void btnCorrCQC_Click(object sender, EventArgs e)
		{
			// The guard matters because the double-click handler calls this method directly,
			// bypassing the button's disabled state.
			if (!btnCorrCQC.Enabled)
				return;
			// Busca o servidor na tabela Servidor para pegar a matricula
			object CPF = Funcao.soNumero(listServCQCErr.CurrentRow.Cells["CPF"].Value.ToString());
			Servidor Serv = new Servidor();
			Serv = Serv.getServidor(CPF);
			// frmServi is opened by matricula, so an empty matricula ends in the not-found message
			// instead.
			string StMatric = Serv.Matricula.Value.ToString();
			Serv = null;
			CPF = null;

			if (!StMatric.Equals(""))
			{
				// Chama o cadastro para correção
				frmServi Formu = new frmServi(StMatric, 0, "");
				Formu.Location = new Point(0, 74);
				// The form is modal, so it is disposed only after the user closes it.
				Formu.ShowDialog();
				Formu.Dispose();
			}
			else
				Funcao.msgErroSimpl("Servidor não localizado no cadastro");
		}

		private void listServCQCErr_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A double-click behaves exactly like the correction button, including its Enabled
			// guard.
			btnCorrCQC_Click(null, null);
		}

		private void btnExpCQC_Click(object sender, EventArgs e)
		{
			// Verifica se existe filtros de erros
			int vTotFil = listFiltErrCQC.Rows.Count;
			for (int a = 0; a < listFiltErrCQC.Rows.Count; a++)
				if ((bool)listFiltErrCQC.Rows[a].Cells["OPC"].Value)
					vTotFil--;

			if (vTotFil > 0)
				Funcao.msgInfoSimpl("A Planilha está indo com apenas alguns erros, caso queira completa, selecione todos os campos de erros.");

			bool vOk = false;
			// The query keeps vinculos whose SITUA_SERVI is not '2', with the secretaria as
			// UNIDADE_ORCAMENTARIA. The inner joins drop vinculos lacking a matching cargo,
			// funcao, secao or setor.
			string StSql = "select S.CPF_SERVI as CPF, SEC.DESCR_SECRE as UNIDADE_ORCAMENTARIA" +
					" from SERVIDOR S" +
					" join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI" +
					" join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO" +
					" join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO" +
					" join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE" +
					" join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO" +
					" join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR" +
					" where SV.SITUA_SERVI <> '2'";

			// In the advanced filter dialog, the active-only checkbox is hidden and the absence
			// tab is removed. Its SqlWher is appended only when the user confirms.
			frmFilAvancado frmFiltAvancado = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "1", null, false);
			frmFiltAvancado.ChBxApenAtiv.Visible = false;
			frmFiltAvancado.tabControl1.TabPages.Remove(frmFiltAvancado.tabAfast);
			if (frmFiltAvancado.ShowDialog() == DialogResult.OK)
			{
				vOk = true;
				if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals(""))
					StSql += " and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim();

				// The group by collapses several vinculos of one CPF in the same secretaria into
				// one row.
				StSql += " group by S.CPF_SERVI, SEC.DESCR_SECRE";
			}
			frmFiltAvancado.Dispose();

			// Cancelling the filter ends the export before any file is asked for.
			if (!vOk)
				return;

			SaveFileDialog Sfd = new SaveFileDialog();
			Sfd.FileName = "ListagemCQC.xls";
			if (Sfd.ShowDialog() == DialogResult.OK)
			{
				utils.inicParada("Aguarde, ajustando o arquivo...");
				// Every grid column except CPF is added to the query result and filled from the
				// grid row whose adjusted CPF matches.
				DataTable Tbl = utils.getTblDGV(listServCQCErr);
				DataSet Ds = infoBD.ObjConexao.getDataSet(StSql, ref infoBD.Conn);

				// Adiciona as colunas do grid na tabela do DataSet para informar o erro
				for (int a = 0; a < Tbl.Columns.Count; a++)
					if (!Tbl.Columns[a].ColumnName.Equals("CPF"))
						Ds.Tables[0].Columns.Add(Tbl.Columns[a].ColumnName);

				// Percorre o grid para buscar os CPFs com erros e inclui a informação na tabela do DataSet
				DataRow Ln;
				foreach (DataRow Row in Tbl.Rows)
				{
					utils.cancParada(Tbl.Rows.Count);
					Ln = utils.getLinhaTBL(Ds.Tables[0], "CPF", frmComp2Plan.getCPFAjust(Row["CPF"].ToString()));
					if (Ln != null)
					{
						for (int a = 0; a < Tbl.Columns.Count; a++)
							if (!Tbl.Columns[a].ColumnName.Equals("CPF"))
								Ln[Tbl.Columns[a].ColumnName] = Row[Tbl.Columns[a].ColumnName].ToString();
					}
				}
				Tbl.Dispose();
				utils.finalParada();

				utils.inicParada("Aguarde, removendo linhas vazias...");
				// Query rows never matched to the grid keep an empty Nome and are deleted. The
				// remaining rows get the formatted CPF.
				foreach (DataRow Row in Ds.Tables[0].Rows)
				{
					utils.cancParada(Tbl.Rows.Count);
					if (Row["Nome"].ToString().Equals(""))
						Row.Delete();
					else
						Row["CPF"] = Funcao.FmtCNPJ_CPF(Row["CPF"].ToString());
				}

				// AcceptChanges drops the deleted rows. The Nome sort takes effect when
				// DefaultView.ToTable builds the exported table.
				Ds.Tables[0].AcceptChanges();
				Ds.Tables[0].DefaultView.Sort = "Nome";
				utils.finalParada();

				// Coluna OBSERVAÇÃO
				if (MessageBox.Show("Deseja incluir uma coluna e informar as observações detalhadas?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The observation joins the detail messages with " | " and cuts the last three
					// characters. Example: "NIS inválido | CPF inválido | " becomes "NIS inválido
					// | CPF inválido".
					Ds.Tables[0].Columns.Add("OBSERVACAO");
					utils.inicParada("Aguarde, incluindo as Observações...");
					foreach (DataRow Row in Ds.Tables[0].Rows)
					{
						utils.cancParada(Tbl.Rows.Count);
						DataTable tblAux = new DataTable();
						// The CPF was formatted above, so it is adjusted again. Passing a non-null
						// table makes listErrCQCServ return the messages instead of displaying
						// them.
						listErrCQCServ(frmComp2Plan.getCPFAjust(Row["CPF"].ToString()), ref tblAux);
						Row["OBSERVACAO"] = "";
						foreach (DataRow Auxl in tblAux.Rows)
							Row["OBSERVACAO"] += Auxl[0].ToString() + " | ";

						if (!Row["OBSERVACAO"].ToString().Equals(""))
							Row["OBSERVACAO"] = Row["OBSERVACAO"].ToString().Remove(Row["OBSERVACAO"].ToString().Length - 3);
						tblAux.Dispose();
						tblAux = null;
					}
					utils.finalParada();
				}

				// The sorted view is written to the chosen file, which is then opened.
				ModelPers.getExcelTbl(Ds.Tables[0].DefaultView.ToTable(), Sfd.FileName, true, "", true, null);
				Ds.Dispose();
				utils.abreArquiv(Sfd.FileName);
			}

			Sfd.Dispose();
		}

		/// <summary>
		/// Builds a one-column table of receipt lines from the selected sent record and its XML
		/// files, then prints it with RPMReport.
		/// </summary>
		private void btnImpProtoc_Click(object sender, EventArgs e)
		{
			listEnviados.Focus();
			RPMReport Rpm = new RPMReport("");
			Rpm.TipImpr = '2';
			Rpm.LinTitulo = new string[] { "RECIBO DE ENVIO DE PROTOCOLO" };

			DataTable Tbl = new DataTable();
			Tbl.Columns.Add("UNICA");

			Tbl.Rows.Add("Evento: " + listEnviados.CurrentRow.Cells["TABEL_ESOCI"].Value.ToString());
			Tbl.Rows.Add("Número do Protocolo: " + listEnviados.CurrentRow.Cells["PROTO_ESOCI"].Value.ToString());
			string Arq = getDirEnvESocial(listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString(), false) + @"\Envio.xml";
			if (File.Exists(Arq))
			{
				StreamReader SR = new StreamReader(Arq, System.Text.Encoding.Default);
				string StReadl = SR.ReadToEnd();
				SR.Close();
				SR.Dispose();
				SR = null;

				// The marker "<evtInfoEmpregador Id=" is 22 characters, so +23 also skips the
				// opening quote, and the next 36 characters become the Id. A missing marker, or
				// one at position 0, leaves the Id empty.
				int vContEnv = StReadl.IndexOf("<evtInfoEmpregador Id=");
				string StId = "";
				if (vContEnv > 0)
				{
					StId = StReadl.Substring(vContEnv + 23);
					StId = StId.Substring(0, 36);
				}

				Tbl.Rows.Add("Id do Evento: " + StId);
			}

			Arq = getDirEnvESocial(listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString(), false) + @"\RetornoEnvio.xml";
			if (File.Exists(Arq))
			{
				StreamReader SR = new StreamReader(Arq, System.Text.Encoding.Default);
				string StReadl = SR.ReadToEnd();
				SR.Close();
				SR.Dispose();
				SR = null;

				// The code and description under status are joined with a space. A missing
				// RetornoEnvio.xml only triggers a notice, and the report still prints.
				Tbl.Rows.Add("Retorno do envio: " + comum.Funcoes.getVlrTag(new string[] { "status", "cdResposta" }, StReadl) + " " + comum.Funcoes.getVlrTag(new string[] { "status", "descResposta" }, StReadl));
			}
			else
				Funcao.msgInfoSimpl("Não foi encontrado o arquivo de retorno nesse computador!");

			// Three blank rows separate the send section from the processing section.
			for(int i = 1; i <= 3; i++)
				Tbl.Rows.Add("");

			Tbl.Rows.Add("PROCESSAMENTO");
			Tbl.Rows.Add("Número do Recibo: " + listEnviados.CurrentRow.Cells["RECIB_ESOCI"].Value.ToString());

			// RetornoProtocolo.xml is optional. If it is absent, the processing lines are skipped
			// silently.
			Arq = getDirEnvESocial(listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString(), false) + @"\RetornoProtocolo.xml";
			if (File.Exists(Arq))
			{
				StreamReader SR = new StreamReader(Arq, System.Text.Encoding.Default);
				string StReadl = SR.ReadToEnd();
				SR.Close();
				SR.Dispose();
				SR = null;

				Tbl.Rows.Add("Status do processamento: " + comum.Funcoes.getVlrTag(new string[] { "status", "cdResposta" }, StReadl));
				Tbl.Rows.Add("Mensagem do processamento: " + comum.Funcoes.getVlrTag(new string[] { "status", "descResposta" }, StReadl));
				Tbl.Rows.Add("Versão do aplicativo de Processamento do eSocial: " + comum.Funcoes.getVlrTag(new string[] { "processamento", "versaoAppProcessamento" }, StReadl));
				Tbl.Rows.Add("Resultado do processamento: " + comum.Funcoes.getVlrTag(new string[] { "processamento", "cdResposta" }, StReadl));
				Tbl.Rows.Add("Mensagem do Resultado: " + comum.Funcoes.getVlrTag(new string[] { "processamento", "descResposta" }, StReadl));
			}

			// The report's only column carries the send date in its header and is 79 wide, left
			// aligned.
			ColReport[] colunas = new ColReport[1];
				colunas[0] = new ColReport();
				colunas[0].FieldName = "UNICA";
				colunas[0].Display = "Enviado em: " + comum.Funcoes.StrToDate(listEnviados.CurrentRow.Cells["DATA_ESOCI"].Value.ToString()).ToString("dd/MM/yyyy");
				colunas[0].Tamanho = 79;
				colunas[0].AlinAbrev = 'L';

				Rpm.ContReg = false;
				Rpm.relBasico(Tbl, colunas, null, null);
				Tbl.Dispose();
		}
		
		/// <summary>
		/// Returns the eSocial folder under frmFolha's temp path, creating it if needed. The import
		/// extracts .exp files into it.
		/// </summary>
		private string getPathTempEsocial()
		{
			string StPath = frmFolha.getPathTemp("") + @"\eSocial";

			// Verifica se existe o diretorio, caso contrario cria
			if (!Directory.Exists(StPath))
				Directory.CreateDirectory(StPath);

			return StPath;
		}

		private void btnExpImpProt_Click(object sender, EventArgs e)
		{
			// Export is disabled when the list is empty, or when the current record's SITUA_ESOCI
			// equals the string "1". Import is then preselected.
			bool vBloqCheck = false;

			if (listEnviados.Rows.Count > 0)
			{
				listEnviados.Focus();
				vBloqCheck = listEnviados.CurrentRow.Cells["SITUA_ESOCI"].Value.Equals("1");
			}
			else
				vBloqCheck = true;

			frmOpcoes Frm = new frmOpcoes();
			Frm.rbOpcao_1.Text = "Exportar o Recibo atual para outra base da Instituição";
			if (vBloqCheck)
			{ 
				Frm.rbOpcao_1.Enabled = false;
				Frm.rbOpcao_2.Checked = true;
			}
				Frm.rbOpcao_2.Text = "Receber protocolo exportado de outra base";
			if (Frm.ShowDialog() == DialogResult.OK)
			{
				string StDirArq = "";

				string StArqInc = "eSocialexport.xml";
				// Exportando o atual
				if (Frm.rbOpcao_1.Checked)
				{
					string StDirEnv = getDirEnvESocial(listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString(), true);

					DataSet Ds = infoBD.ObjConexao.getDataSet("select * from ESOCIAL where CODIG_ESOCI = '" + listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString().Replace("'", "''") + "'", ref infoBD.Conn);
					// CNPJ_INSTI travels with the record, so the importing base can reject files
					// from another institution.
					Ds.Tables[0].Columns.Add("CNPJ_INSTI");
					Ds.Tables[0].Rows[0]["CNPJ_INSTI"] = FInsti.Cnpj.Value.ToString();

					// eSocialexport.xml is written into the send folder first, so the *.xml
					// compression below packs it with that record's XML files.
					escrArqXML(StDirEnv + @"\" + StArqInc, comum.Funcoes.getXMLTblSemAjust(Ds.Tables[0]));
					Ds.Dispose();

					StDirArq = StDirEnv + @"\" + FInsti.Cnpj.Value.ToString() + "_eSocial.exp";
					global::Folha.classes.Backup.compWinrar(StDirEnv + @"\*.xml", StDirArq, false);

					if (MessageBox.Show("Arquivo criado em: " + StDirArq + ". Deseja abrir a pasta que o arquivo foi criada?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						System.Diagnostics.Process.Start("Explorer", StDirEnv);
				}
				// Importando de ourta base
				else
				{
					OpenFileDialog OpenFile = new OpenFileDialog();
					OpenFile.Filter = "Arquivos Exportação|*.exp";
					if (OpenFile.ShowDialog() == DialogResult.OK)
					{
						string StErr = "";
						// The archive is extracted into the temp eSocial folder. On success, every
						// .xml file found there is later copied into the send folder of the
						// imported code.
						string StPath = getPathTempEsocial();
						global::Folha.classes.Backup.desCompWinRar(OpenFile.FileName, StPath, ref StErr);

						if (!StErr.Equals(""))
						{
							StDirArq = StPath + @"\" + StArqInc;

							string vErrArq = "";
							if (!File.Exists(StDirArq))
								vErrArq = "Arquivo necessário à recepção não encontrado dentro desse arquivo";
							else
							{
								DataSet Ds = new DataSet();
								Ds.ReadXml(StDirArq);

								// StLnCod starts as the exporting base's code and is kept when
								// that code is free in this base.
								string StLnCod = Ds.Tables[0].Rows[0]["CODIG_ESOCI"].ToString();
								if (!Ds.Tables[0].Rows[0]["CNPJ_INSTI"].ToString().Equals(FInsti.Cnpj.Value.ToString()))
									vErrArq = "O CNPJ atual " + Funcao.FmtCNPJ_CPF(FInsti.Cnpj.Value.ToString()) + ", não bate com o do arquivo de exportação: " + Funcao.FmtCNPJ_CPF(Ds.Tables[0].Rows[0]["CNPJ_INSTI"].ToString());
								else
								{
									// ClaAux is filled from the imported row. When setVlrObjChave
									// finds a record under that key, its receipt and protocol are
									// compared with the file's.
									SYRELINClassBD ClaAux = new ESocial(FInsti);
									Funcao.setValueClassBD(ref ClaAux, Ds.Tables[0].Rows[0]);
									if (ClaAux.setVlrObjChave())
									{
										// Same receipt: the file is rejected. Same protocol with
										// no receipt in the file: rejected too. Same protocol with
										// a receipt: the existing record is updated. Otherwise:
										// the code is taken by another envio.
										if (ClaAux.fieldByName("RECIB_ESOCI").Value.ToString().Equals(Ds.Tables[0].Rows[0]["RECIB_ESOCI"].ToString()))
											vErrArq = "Já existe um envio com esse recibo nessa base!";
										else if (ClaAux.fieldByName("PROTO_ESOCI").Value.ToString().Equals(Ds.Tables[0].Rows[0]["PROTO_ESOCI"].ToString()))
										{
											if (Ds.Tables[0].Rows[0]["RECIB_ESOCI"].ToString().Equals(""))
												vErrArq = "Já existe um envio com esse protocolo nessa base!";
											else
											{
												ClaAux = new ESocial(FInsti);
												Funcao.setValueClassBD(ref ClaAux, Ds.Tables[0].Rows[0]);
												ClaAux.alterar();
											}
										}
										else
										{
											// On a code clash with a different envio, the record
											// is inserted under a new sequential code, and the
											// files are copied to that code's folder.
											StLnCod = classes.infoBD.getSequencial(ClaAux.fieldByName("CODIG_ESOCI")).ToString();
											ClaAux = new ESocial(FInsti);
											Funcao.setValueClassBD(ref ClaAux, Ds.Tables[0].Rows[0]);
											ClaAux.fieldByName("CODIG_ESOCI").Value = StLnCod;
											ClaAux.inserir();
										}
									}
									else
									{
										// When the key is free, the original code is inserted and
										// the ESOCIAL sequence is raised so later codes do not
										// collide. Example: an imported 120 over a last value of
										// 100 sets 120; an imported 90 leaves 100.
										ClaAux = new ESocial(FInsti);
										Funcao.setValueClassBD(ref ClaAux, Ds.Tables[0].Rows[0]);
										ClaAux.inserir();

										Sequencial Seq = new Sequencial();
										Seq.Tabela.Value = "ESOCIAL";
										if (Seq.setVlrObjChave())
										{
											if (comum.Funcoes.StrToInt(StLnCod) > comum.Funcoes.StrToInt(Seq.UltSequen.Value.ToString()))
											{
												Seq.UltSequen.Value = StLnCod;
												Seq.alterar();
											}
										}
										else
										{
											Seq = new Sequencial();
											Seq.Tabela.Value = "ESOCIAL";
											Seq.UltSequen.Value = StLnCod;
											Seq.inserir();
										}
									}

									// Files are copied and the sent list reloaded at the imported
									// code only when no error was set.
									if (vErrArq.Equals(""))
									{
										DirectoryInfo dir = new DirectoryInfo(StPath);
										StDirArq = getDirEnvESocial(StLnCod, true) + @"\";
										foreach (FileInfo file in dir.GetFiles("*.xml"))
											File.Copy(file.FullName, StDirArq + file.Name, true);

										carrListEnviad(StLnCod);
									}
								}

								Ds.Dispose();
							}

							if (!vErrArq.Equals(""))
							{
								Funcao.msgErroSimpl(vErrArq);
							}
						}
					}
				}
			}
			Frm.Dispose();
		}

		/// <summary>
		/// Lets the user pick an institution; when one is chosen, it becomes current and the sent
		/// list is refreshed.
		/// </summary>
		private void btnInsti_Click(object sender, EventArgs e)
		{
			Instituicao vInstAtu = new Instituicao();
			vInstAtu.Consultar("");
			if (!Funcao.chavNula(vInstAtu))
			{
				setInsti(vInstAtu.Cnpj.Value.ToString());
				btnAtualList_Click(null, null);
			}
			vInstAtu = null;
		}
	}
}
