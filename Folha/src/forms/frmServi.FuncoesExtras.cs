/*
 * Runs the extra-functions menu of the employee registration form: clicF6 shows a numbered list of
 * tools and dispatches the chosen one to a dialog, report or batch routine. Most branches work on
 * the vínculo whose matrícula is in edtMatricula, or on the Servidor held in Objeto. Database
 * access goes through classes.infoBD.ObjConexao, and menu permissions are read from the main form
 * in classes.infoBD.frmPrin. The RH and mass-change submenus call clicF6 again when they close, so
 * the user comes back to the main menu with that entry already selected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Root.Reports;
using comum;


namespace Folha.forms
{
	public partial class frmServi : global::Folha.forms.frmCadastro
	{
		/// <summary>
		/// ultPosSelec is passed to getPosConsult as the entry to preselect; recursive calls pass 3
		/// or 11 to return the user to the submenu entry they just left.
		/// </summary>
		private void clicF6(int ultPosSelec)
		{
			// Holds WHERE clauses for several branches. It starts empty so that case 7 can detect
			// an empty result by checking for an empty string.
			String sqlWher = "";
			ServiVincul servi;
			DataSet dsw;
      int cont;

      // Date taken from the Servidor's database context. Case 7 uses it as the default date, and
      // case 5 uses it as the reference month for the salary, possibly moved back one month.
      DateTime dataCompetFolha = Funcao.getData(((Servidor)Objeto).ExecBco);

      Boolean adic = false;
			// The case numbers in the switch below follow the 1-based positions of this array:
			// "FINANCEIRO ANUAL" is case 1 and "HISTORICO DO SERVIDOR" is case 16. Reordering or
			// inserting items means renumbering the cases.
			string[] itensMenu = { "FINANCEIRO ANUAL", "CADASTRO DE DEPENDENTES", "RH - CONTROLES EXTRAS", "FICHA FUNCIONAL", 
        "GERAR BASE P/ MALA DIRETA", "DIF. DE REAJUSTE SALARIAL", "ATIVAÇÕES DO USUARIO", 
        "ATIVAR FUNCIONARIOS PENDENTES", "MODELOS PERSONALIZADOS", "MUDANÇA DE LOTAÇÃO EM MASSA", 
        "ALTERAÇÃO CADASTRAL EM MASSA", "FÉRIAS DO VÍNCULO", "NOMEAÇÕES DO VÍNCULO", 
        "CAMPOS PERSONALIZADOS", "CTC - INSS EM PDF", "HISTORICO DO SERVIDOR" };

			// Desabilita ícones e funcionalidades do menu secretaria, desconssiderando o administrador
			if (classes.infoBD.ObjConexao.NivUsuar == 1)
			{
				// Starts at index 3, so the first three items are never blanked. For a level-1
				// user every later item becomes an empty string, except "FÉRIAS DO VÍNCULO", which
				// is kept only while the main form's vacation-scale menu item is enabled.
				for(cont=3; cont < itensMenu.Length; cont++)
				{
					// adic is reset for each item, so an item that no condition keeps is blanked
					// by default.
					adic   = true;
					if (itensMenu[cont].ToUpper().Contains("FÉRIAS"))
						adic = !classes.infoBD.frmPrin.escalaDeFériasToolStripMenuItem.Enabled;

					if (adic)
						itensMenu[cont] = "";
				}
			}

			// Blanked items keep their position in the array, so the number returned still matches
			// the case labels.
			switch (frmFuncoes.getPosConsult("Funções extras", ultPosSelec, itensMenu))
			{
				case 1:
					financeiro();
					break;
				case 2:				// DEPENDENTES
					// Takes the servidor code from the current row of listaServ, so a row must be
					// selected in that grid.
					frmListDepend listDep = new frmListDepend(Funcoes.StrToInt(listaServ.CurrentRow.Cells["CODIG_SERVI"].Value.ToString()), "");
					listDep.Text =  "Dependentes de " + edtNome.Text;
					listDep.ShowDialog();
					// Runs only when the dependents dialog reports a change. The vínculo is
					// reloaded by matrícula, its fixed events are rebuilt for the month of the
					// database date, the month's payroll summary is reprocessed, and then the
					// fixed-event grid is reloaded. Each step uses the result of the previous one.
					if (listDep.AltDepen) {
						servi = new ServiVincul();
						servi.CodVincul.Value  = edtMatricula.Text;
						servi.setVlrObjChave();

            // The competence is passed as "MM/yyyy", for example "05/2025", built from the date
            // returned for the vínculo's database context.
            EventFixo eveFix = new EventFixo(servi, Funcao.getData(servi.ExecBco).ToString("MM/yyyy"));
            eveFix.AddRemFixos(false, false, false);

            ResumoFolha resuFolha = getResFolMes(servi.CodVincul.Value.ToString());
						ProcesFolServ(resuFolha, false, servi);
						carrListEvtFixo();

            servi = null; eveFix = null; resuFolha = null;
          }
					listDep.Dispose();
					break;

				case 3:		// CONTROLES EXTRAS
					// The case numbers of the inner switch follow the 1-based positions of this
					// array, as in the main menu.
					itensMenu = new string[]  {  "GRADUAÇÕES/ESPECIALIDADES", "CAT", "ATESTADOS", "PENALIDADES", "CAPACITAÇÕES/QUALIFICAÇÕES", "AVALIAÇÕES", "MODALIDADES DE TRABALHO", "DIGITALIZAÇÃO DE DOCUMENTOS", "PENSÕES ALIMENTÍCIAS" };
					// Desabilita ícones e funcionalidades do menu secretaria, desconssiderando o administrador
					if (classes.infoBD.ObjConexao.NivUsuar == 1)
					{
						// Each item is blanked unless the matching main-form menu is enabled.
						// "PENSÕES ALIMENTÍCIAS" matches none of the tests, so adic stays true and
						// it is always blanked for a level-1 user.
						for(cont=0; cont < itensMenu.Length; cont++)
						{
							adic   = true;
							// "CAT" is tested with Equals; every other label is matched by a
							// substring. The first test that matches decides the item.
							if (itensMenu[cont].ToUpper().Contains("ESPECIALIDADES"))
								adic = !classes.infoBD.frmPrin.menFuncEsp.Enabled;
							else if (itensMenu[cont].ToUpper().Equals("CAT"))
								adic = !classes.infoBD.frmPrin.menCat.Enabled;
							else if (itensMenu[cont].ToUpper().Contains("ATESTADOS"))
								adic = !classes.infoBD.frmPrin.atestadosToolStripMenuItem.Enabled;
							else if (itensMenu[cont].ToUpper().Contains("PENALIDADES"))
								adic = !classes.infoBD.frmPrin.penalidadesToolStripMenuItem1.Enabled;
							else if (itensMenu[cont].ToUpper().Contains("CAPACITA"))
								adic = !classes.infoBD.frmPrin.capacitaçõesQualificaçõesToolStripMenuItem.Enabled;
							else if (itensMenu[cont].ToUpper().Contains("AVALIA"))
								adic = !classes.infoBD.frmPrin.menFuncAval.Enabled;
							else if (itensMenu[cont].ToUpper().Contains("DIGITALIZA"))
								adic = !classes.infoBD.frmPrin.digitalizaçãoDeDocumentosToolStripMenuItem.Enabled;
							else if (itensMenu[cont].ToUpper().Contains("MODALIDADES"))
								adic = !classes.infoBD.frmPrin.menFuncModTrab.Enabled;

							if (adic)
								itensMenu[cont] = "";
						}
					}
					// Opens with no entry preselected (0).
					switch (frmFuncoes.getPosConsult("RH - Controles Extras", 0, itensMenu))
					{
						case 1:			// ESPECIALIDADES
							frmFuncEsp  funcEsp = new frmFuncEsp();
							funcEsp.edtMatricula.Text = edtMatricula.Text;
							funcEsp.ShowDialog();
							funcEsp.Dispose();
							break;
            case 2:			// CAT
              frmListCat fListCat = new frmListCat(edtMatricula.Text);
              fListCat.ShowDialog();
              fListCat.Dispose();
						break;
						case 3:			// ATESTADOS
							frmListAtest atest = new frmListAtest(edtMatricula.Text, FChavFol);
							atest.ShowDialog();
              atest.Dispose();
							break;
						case 4:			// PENALIDADES
							frmFuncPenal fPenal= new frmFuncPenal(edtMatricula.Text, FChavFol);
							fPenal.ShowDialog();
              fPenal.Dispose();
							break;
						case 5:			// QUALIFICAÇÕES
              // Unlike the neighbouring dialogs, this one receives the numeric key of the Servidor
              // rather than the matrícula of the vínculo.
              frmFuncQualif fccaps = new frmFuncQualif(Funcoes.StrToInt(((Servidor)Objeto).Chave.Value.ToString()));
							fccaps.ShowDialog();
							fccaps.Dispose();
							break;
            case 6:			// AVALIAÇÕES
							frmFuncAval fAval = new frmFuncAval(((Servidor)Objeto).Matricula.Value.ToString());
							fAval.ShowDialog();
							fAval.Dispose();
							break;
						case 7:			// MODALIDADES DE TRABALHO
							frmFuncModTrab fModTr = new frmFuncModTrab(((Servidor)Objeto).Matricula.Value.ToString());
							fModTr.ShowDialog();
							fModTr.Dispose();
							break;
						case 8:			// DIGITALIZAÇÃO DE DOCUMENTOS
              // The document list opens only when CopiaDocto.conecDigit returns true.
              if (CopiaDocto.conecDigit())
              {
                frmListDoctos fDoctos = new frmListDoctos(edtMatricula.Text);
                fDoctos.ShowDialog();
                fDoctos.Dispose();
              }
              break;
            case 9:		  // PENSÕES ALIMENTÍCIAS
              frmManutPensAlim fPensAlim = new frmManutPensAlim();
              fPensAlim.ShowDialog();
              fPensAlim.Dispose();
              break;
					}
					// Reopens the main menu with entry 3 preselected once the chosen RH dialog has
					// closed.
					clicF6(3);
					break;
				case 4:			// FICHA FUNCIONAL
          // The ficha funcional needs a matrícula. With a blank field only the warning message
          // appears.
          if (!edtMatricula.Text.Trim().Equals(""))
          {
            frmOpcoes3 opcMala = new frmOpcoes3();
            opcMala.rbOpcao_1.Text = "Modelo personalizado de Mala Direta";
            opcMala.rbOpcao_2.Text = "Modelo em PDF com foto e opção para filtro completo";
            opcMala.rbOpcao_3.Text = "Modelo padrão do sistema";
            if (opcMala.ShowDialog() == DialogResult.OK)
            {
              if (opcMala.rbOpcao_1.Checked)
              {
                // Single quotes in the matrícula are doubled before it goes into the literal; for
                // example O'1 becomes 'O''1'.
                sqlWher = "where SV.CODIG_VINCU = '" + edtMatricula.Text.Replace("'", "''") + "'";
                
                // Limits the custom-model list to TIPO_MODEL '11'. A model is generated only if
                // the user leaves one selected in FModelPers.
                frmListModelPers fListModelM  = new frmListModelPers(sqlWher, "TIPO_MODEL = '11'", edtMatricula.Text);
                fListModelM.ShowDialog();
                if (fListModelM.FModelPers != null)
                  fListModelM.FModelPers.exibMaladirPadr(sqlWher, null, null, false, false);
                fListModelM.Dispose();
              }
              else if (opcMala.rbOpcao_2.Checked)
                fichaFuncPDF();
              else
              {
                // The standard model builds HTML from the stored model named FICHAFUNC, fills its
                // placeholders, writes it to disk and shows it in an HTML viewer.
                forcBrasaoMun();
                // Emitir a ficha funcional conforme o modelo personalizado FICHAFUNC do modelo personalizado
                FolAuxDLL  fAux = new FolAuxDLL();
                DateTime   data        = Funcao.getData(((Servidor)Objeto).ExecBco);
                Cargo      carg = new Cargo();
                servi = new ServiVincul();
                servi.CodVincul.Value = edtMatricula.Text;
                servi.setVlrObjChave();

                // The dependents query runs only when the user answers Yes; otherwise both
                // dependent columns are filled with blank rows alone.
                bool exibDepen = MessageBox.Show("Deseja imprimir os dependentes também?", "Folha - Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                string textModel = "";

                Modelo model = new Modelo();
                model.Nome.Value = "FICHAFUNC";
                // The model's binary content is decoded with the system default encoding, the same
                // encoding used when the file is written below. If no FICHAFUNC model is found,
                // textModel stays empty and the later Replace calls have nothing to act on.
                if (model.setVlrObjChave())
                  textModel = System.Text.Encoding.Default.GetString(model.ModelDc.CodBinario);
                model = null;

                // Two identical table headers: dependen1 becomes the left column and dependen2 the
                // right column of the dependents block.
                string dependen1 = "<table width='100%' border='0'><tr><td><FONT size=2>Nome</td><td><FONT size=2>Vínculo</td><td><FONT size=2>Nascimento</td><td><FONT size=2>Univ.</td></tr>";
                string dependen2 = "<table width='100%' border='0'><tr><td><FONT size=2>Nome</td><td><FONT size=2>Vínculo</td><td><FONT size=2>Nascimento</td><td><FONT size=2>Univ.</td></tr>";
                int conta1 = 0;	int conta2 = 0;
                string linha = "";
                string strDepend, univer;

                if (exibDepen)
                {
                  dsw = classes.infoBD.ObjConexao.getDataSet("select * from DEPENDENTE where CODIG_SERVI = '" + ((Servidor)Objeto).Chave.Value + "'", ref classes.infoBD.Conn);
                  foreach (DataRow nw in dsw.Tables[0].Rows)
                  {
                    // PAREN_DEPEN code "1" prints as FILHO(A), "2" as ESPOSO(A), and any other
                    // value, including an empty one, as OUTROS.
                    switch (nw["PAREN_DEPEN"].ToString())
                    {
                      case "1":
                        strDepend = "FILHO(A)"; break;
                      case "2":
                        strDepend = "ESPOSO(A)"; break;
                      default:
                        strDepend = "OUTROS"; break;
                    }
                    // Only the value "1" prints as Sim; anything else prints as Não.
                    if (nw["UNIVE_DEPEN"].ToString().Equals("1"))
                      univer = "Sim";
                    else
                      univer = "Não";

                    // The birth date is reformatted to two-digit years, so a stored 05/03/2010
                    // prints as 05/03/10.
                    linha = "<tr><td><FONT size=2>" + nw["NOMES_DEPEN"].ToString() + "</td><td><FONT size=2>" + strDepend + "</td><td><FONT size=2>" + Funcoes.StrToDate(nw["NASCI_DEPEN"].ToString()).ToString("dd/MM/yy") + "</td><td><FONT size=2>" + univer + "</td></tr>";
                    // The first 7 dependents fill the left column and the next 7 the right column;
                    // any dependent after the 14th is not printed. With 9 dependents, conta1 ends
                    // at 7 and conta2 at 2.
                    if (conta1 < 7)
                    {
                      dependen1 += linha;
                      conta1++;
                    }
                    else
                      if (conta2 < 7)
                      {
                        dependen2 += linha;
                        conta2++;
                      }
                  }
                  dsw.Dispose();
                  dsw = null;
                }
                // Insere tabela de dependentes dentro do modelo de ficha funcional
                linha = "<tr><td><FONT size=2>&nbsp;</td><td><FONT size=2></td><td><FONT size=2></td><td><FONT size=2></td></tr>";
                // Pads both columns to exactly 7 rows with blank lines so the two halves have
                // equal height. In the 9-dependent example the right column receives 5 blank rows.
                while (conta1 < 7)
                {
                  dependen1 += linha;
                  conta1++;
                }
                while (conta2 < 7)
                {
                  dependen2 += linha;
                  conta2++;
                }

                dependen1 += "</table>";
                dependen2 += "</table>";
                // Wraps the two seven-row tables side by side in a bordered two-column table under
                // a "Dependentes" title.
                strDepend = "<table cellSpacing=0 cellPadding=0 borderColor=#000000 width='98%' border='1'>";
                strDepend += "<tr><td colSpan='2'><FONT size=2>Dependentes</td></tr>";
                strDepend += "<tr>";
                strDepend += "<td width='50%'>" + dependen1 + "</td>";
                strDepend += "<td width='50%'>" + dependen2 + "</td>";
                strDepend += "</tr>";
                strDepend += "</table></FONT>";
                // The TABELA_DEPEND placeholder is replaced before the general substitution. After
                // it, getHtmlSubs fills placeholders for this matrícula.
                textModel = textModel.Replace("TABELA_DEPEND", strDepend);

                textModel = classes.utils.getHtmlSubs(edtMatricula.Text, textModel, true);

                // These placeholders are filled from the descriptions currently shown on this
                // form, not from the database.
                textModel = textModel.Replace("ESCOL_FUNCI", edtDescInstrucao.Text);
                textModel = textModel.Replace("NACION_FUNCI", edtDescNacion.Text);
                textModel = textModel.Replace("CIVIL_FUNCI", edtDesEstCivil.Text);
                // With a council number the text reads "number - órgão"; with an empty number the
                // placeholder is removed entirely, even if an órgão is filled in.
                if (!edtRegCon_Numer.Text.Equals(""))
                  textModel = textModel.Replace("REGISTRO_CONSELHO", edtRegCon_Numer.Text + " - " + edtRegCon_Orgao.Text);
                else
                  textModel = textModel.Replace("REGISTRO_CONSELHO", "");

                // The HTML is written next to the executable. classes.infoBD.zerConfIE runs only
                // when that file does not exist yet.
                string arqHtml = Application.StartupPath + "\\fichafunc.html";
                if (!System.IO.File.Exists(arqHtml))
                  classes.infoBD.zerConfIE();
                // append is false, so each emission overwrites the previous fichafunc.html.
                System.IO.StreamWriter writer = new System.IO.StreamWriter(arqHtml, false, System.Text.Encoding.Default);
                writer.WriteLine(textModel);
                writer.Close();

                frmVisuaHtml fVisHtml = new frmVisuaHtml(arqHtml, true, "FICHAFUNC");
                fVisHtml.ShowDialog();
                fVisHtml.Dispose();
                carg = null; servi = null; fAux = null;
              }
            }
            opcMala.Dispose();
            opcMala = null;
            }
          else
            MessageBox.Show("Funcionário sem vínculo cadastrado!!!");
          break;
				case 5:			// GERAR ARQUIVO PARA FORMULÁRIO NO WORD
					// The dialog starts in the folder stored under the "ultWord" configuration
					// key, or "C:\\" when none is stored. After a successful run the chosen file
					// is saved back to that key.
					OpenFileDialog ofd = new OpenFileDialog();
					ofd.InitialDirectory = classes.utils.getVlrConfig(Application.StartupPath, "ultWord", "C:\\");
					if (ofd.ShowDialog() == DialogResult.OK)
					{
            servi = new ServiVincul();
						servi.CodVincul.Value      = edtMatricula.Text;

            DateTime contIni, contFim;
            // An unknown matrícula shows an error and breaks out of the case before any file is
            // generated or opened.
            if (servi.setVlrObjChave())
            {
              // If Admissao does not parse, TryParse leaves contIni at DateTime.MinValue; a
              // non-empty FimContr that does not parse does the same to contFim.
              DateTime.TryParse(servi.Admissao.Value.ToString(), out contIni);
              if (!servi.FimContr.Value.ToString().Equals(""))
                DateTime.TryParse(servi.FimContr.Value.ToString(), out contFim);
              else
                contFim = Funcoes.StrToDate("31/12/" + contIni.Year.ToString());
            }
            else
            {
              MessageBox.Show("Matrícula inválida!!!");
              break;
            }
						// If admission falls after the first day of the reference month, the
						// salary is taken from the previous month. For a reference date of
						// 15/05/2025 and an admission on 20/05/2025, April is used.
						if (Funcoes.StrToDate(servi.Admissao.Value.ToString()) > Funcoes.StrToDate("01/" + dataCompetFolha.ToString("MM/yyyy")))
							dataCompetFolha = dataCompetFolha.AddMonths(-1);

            Cargo cargo = new Cargo();
            // Computes the monthly base salary of the vínculo for the chosen reference date; its
            // value goes into SALARIO_MENSAL.
            double salMens = cargo.getSalBasMens(servi, dataCompetFolha, false, false, 1);
            cargo = null;
            servi = null;

						// Grava arquivo para formulário no word
            classes.infoBD.gerArqMalDir2("", "where SV.CODIG_VINCU = '" + edtMatricula.Text.Replace("'", "''") + "'", false, 
              new string[] { "INICIO_CONTRATO", "FINAL_CONTRATO", "INICIO_EXTENSO", "QTD_DIAS", "SALARIO_MENSAL" }, 
              new string[] { contIni.ToString("dd/MM/yyyy"), contFim.ToString("dd/MM/yyyy"), contIni.ToString("dd") + " de " + contIni.ToString("MMMM") + " de " + contIni.Year.ToString(), 
                (contFim.Subtract(contIni).Days + 1).ToString(), salMens.ToString("n") }, false);
						
            classes.utils.setVlrConfig(Application.StartupPath, "ultWord", ofd.FileName, false);
						// The data file is written first and then the document chosen in the
						// dialog is opened, so that document can read the freshly generated data.
						classes.utils.abreArquiv(ofd.FileName);
					}
					ofd = null;
					break;
				case 6:			// CONSULTA DIFERENÇA REAJUSTE SALARIAL
					frmOpcoes opcDifePosicao = new frmOpcoes();
					opcDifePosicao.rbOpcao_1.Text = "Diferença do último reajuste";
					opcDifePosicao.rbOpcao_2.Text = "Diferença de Progressão por competência";
					if (opcDifePosicao.ShowDialog() == DialogResult.OK)
					{
						servi = new ServiVincul();
						servi.CodVincul.Value      = edtMatricula.Text;
						servi.setVlrObjChave();

						PerdaSalar perdaSal = new PerdaSalar();

						// Option 1 computes the loss from the last salary adjustment. A non-empty
						// message from getDifReaj is shown instead of the value.
						if (opcDifePosicao.rbOpcao_1.Checked)
						{
							String mensagem = "";
							double diferenca = perdaSal.getDifReaj(servi, "", null, false, ref mensagem);
							if (mensagem.Equals(""))
								Funcao.msgInfoSimpl("Valor da Perda: " + diferenca.ToString("n"));
							else
								Funcao.msgInfoSimpl(mensagem);
						}
						else
						{
							// Option 2 proposes the month before today as "MM/yyyy"; clearing the
							// input cancels the calculation.
							DateTime dt = DateTime.Now;
							dt          = dt.AddMonths(-1);
							string periodo = dt.ToString("MM/yyyy");
							periodo        = utils.inputQuery("Informe a competência:", periodo);
							if (!periodo.Trim().Equals(""))
							{
                string mensagem = "";
								// The true argument asks getDifReaj for the difference in the
								// given month with one progression less.
								MessageBox.Show("Valor da Perda no mês: " + periodo + " com uma progressão a menos: " + perdaSal.getDifReaj(servi, periodo, null, true, ref mensagem).ToString("n"));
							}
						}
						perdaSal = null;
            servi = null;
					}
					opcDifePosicao.Dispose();
					break;
				case 7:			// ATIVAÇÕES DO USUARIO
					string dataAtivac = dataCompetFolha.ToString("dd/MM/yyyy");
					dataAtivac        = utils.inputQuery("Informe a data:", dataAtivac);
					// An empty date leaves clicF6 through return rather than break; no dataset has
					// been created yet at this point.
					if (dataAtivac.Trim().Equals(""))
						return;
					utils.inicParada("AGUARDE, montando a consulta...");
          // Searches the change log for situation changes on vínculo records made on the given
          // date by the logged-in user. The user name is compared after passing through
          // Funcao.getEncript, and group by returns each record key once.
          string sqlAtiv = "select CHVS_ALTER from ALTER_DIVER where TABEL_ALTER = 'SERVI_VINCU' and CAMPO_ALTER = 'SITUA_SERVI' and DATA_ALTER = '" + ((Servidor)Objeto).ExecBco.getFormDatSQL(Funcoes.StrToDate(dataAtivac)) + "' and USUAR_ALTER = '" + Funcao.getEncript(classes.infoBD.ObjConexao.UsuarLog.ToString()) + "' group by CHVS_ALTER";
					dsw = classes.infoBD.ObjConexao.getDataSet(sqlAtiv, ref classes.infoBD.Conn);
					utils.finalParada();
					// Builds a quoted, comma-separated key list. Keys 10 and 12 give "'10','12',".
					foreach (DataRow nw in dsw.Tables[0].Rows)
						sqlWher += "'" + nw["CHVS_ALTER"].ToString() + "',";

					if (sqlWher.Equals(""))
						MessageBox.Show("Nenhum servidor com a data informada");
					else
					{
            // Drops the trailing comma, giving where SITUA_SERVI = '1' and CODIG_VINCU in
            // ('10','12'). Only vínculos still in situation '1' are listed.
            sqlWher = sqlWher.Remove(sqlWher.Length - 1);
						sqlWher = "where SITUA_SERVI = '1' and CODIG_VINCU in (" + sqlWher + ")";

            frmFiltCons fFCons = new frmFiltCons(true, false, "", "");
            // An optional extra filter from the filter dialog is appended with "and"; cancelling
            // the dialog or leaving the filter empty keeps the base clause.
            if (fFCons.ShowDialog() == DialogResult.OK)
              if (!fFCons.SqlWher.Equals(""))
                sqlWher = sqlWher + " and " + fFCons.SqlWher;
            fFCons.Dispose();

            frmExibFuncFil fExibFuncFil = new frmExibFuncFil("", sqlWher, false, true);
						fExibFuncFil.ShowDialog();
            fExibFuncFil.Dispose();

            fExibFuncFil = null;
					}
					dsw.Dispose();
					dsw = null;
					break;
				case 8:			// ATIVAR FUNCIONARIOS PENDENTES
					// Base selection: vínculos in situation '3' whose FUNCA_SERVI is not '999999'.
					sqlWher  = "where SV.SITUA_SERVI = '3' and SV.FUNCA_SERVI <> '999999'";

          frmFiltCons fFCons3 = new frmFiltCons(true, false, "", "");
          if (fFCons3.ShowDialog() == DialogResult.OK)
            if (!fFCons3.SqlWher.Equals(""))
              sqlWher = sqlWher + " and " + fFCons3.SqlWher;
          fFCons3.Dispose();

          frmExibFuncFil fExibFunc = new frmExibFuncFil("", sqlWher, true, true);
          // The save checkbox is forced on and hidden, so the matrículas checked in this list are
          // stored where getXMLMemor reads them below.
          fExibFunc.chBxSalvar.Checked = true;
          fExibFunc.chBxSalvar.Visible = false;
          // Anything other than OK clears sqlWher, which skips the whole activation block.
          if (fExibFunc.ShowDialog() != DialogResult.OK)
            sqlWher = "";
          fExibFunc.Dispose();
          fExibFunc = null;
					if (!sqlWher.Trim().Equals(""))
					{
						Boolean ativFol = false;
						Folha folha = new Folha();
            // Looks up the payroll for the month of the database date with status '1'. Inclusion
            // in that payroll is offered only when one is found.
            folha = folha.getFolha(Funcao.getData(folha.ExecBco).ToString("MM/yyyy"), '1', '1', "and STATU_FOLHA = '1'");
            if (!Funcao.chavNula(folha))
            {
              if (MessageBox.Show("Deseja incluir (o)s vínculo(s) na folha: " + folha.Titulo.Value.ToString() + "?", "Folha - Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                ativFol = true;
            }

						string strMensag = "Confirma a ativação do(s) vínculo(s)";
						if (ativFol)
							strMensag += " com ativação na folha: " + folha.Titulo.Value.ToString() + "?";
						else
							strMensag += " sem ativação na folha?";

            utils.inicParada("Aguarde, ajustando os funcionários...");
            DataSet ds = classes.infoBD.ObjConexao.getDataSet("select SV.CODIG_VINCU as MATRICULA from SERVI_VINCU SV " + sqlWher, ref classes.infoBD.Conn);
            utils.finalParada();
            
            int checAlt = 0;
						// The matrículas to activate come from the checked selection stored by the
						// list dialog. That selection replaces the queried ds, and when it is
						// empty nothing is activated.
						string matrChecks = classes.infoBD.frmPrin.getXMLMemor(frmFolha.getTitMatrChec(), ref checAlt);
						if (!matrChecks.Equals(""))
						{
              ds = Funcoes.getDsXML(matrChecks);
              frmCargo.exbRelFunc(ds.Tables[0], "Matrículas que serão ativadas");
							// The confirmation defaults to No (Button2), so pressing Enter does
							// not activate anything.
							if (MessageBox.Show(strMensag, "Folha - Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
							{
                ds.Dispose();
								break;
							}

							utils.inicParada("Aguarde, ativando os funcionários...");
							foreach (DataRow nw in ds.Tables[0].Rows)
							{
								// Lets the user cancel the batch; breaking here still disposes ds
								// and closes the wait screen.
								if (utils.cancParada(ds.Tables[0].Rows.Count))
								{	break;	}

                servi = new ServiVincul();
								servi.CodVincul.Value = nw[0].ToString();
								if (servi.setVlrObjChave())
								{
									// The situation is set to '1' and saved before any payroll
									// processing, so a vínculo is activated even when it is not
									// added to the payroll.
									servi.Situacao.Value = "1";
									servi.alterar();
									if (ativFol)
                  {
										// Uses the newer processing routine when FEhProcessN is
										// set and frmFolha.libProcNew allows it for this payroll;
										// otherwise it falls back to folha.Processar.
										if (FEhProcessN && frmFolha.libProcNew(folha))
                    {
                      string mensagem = "";
                      frmFolha.processNEW(folha, servi, 0, false, ref mensagem, false, false);
                    }
										else
											folha.Processar(servi, null, null, null, null, true);

                  }
								}
                servi = null;
							}
							ds.Dispose();
              ds = null; folha = null;
							utils.finalParada();
						}
						else
							Funcao.msgErroSimpl("Nenhuma matrícula foi selecionada!");
					}
					break;
				case 9:			// MALA DIRETA COM MODELO PERSONALIZADO
					sqlWher = "where SV.CODIG_VINCU = '" + edtMatricula.Text.Replace("'", "''") + "'";

					// Lists custom models of types '1', '2', '3', '8' and '11' for this matrícula.
					frmListModelPers fListModel = new frmListModelPers(sqlWher, "TIPO_MODEL in ('1', '2', '3', '8', '11')", edtMatricula.Text);
					fListModel.ShowDialog();
          if (fListModel.FModelPers != null)
          {
            // Type '3' models receive the clause without its leading "where ". Remove(0, 6) strips
            // those six characters, leaving SV.CODIG_VINCU = '...'.
            if (fListModel.FModelPers.TpModel.Value.ToString().Equals("3"))
              fListModel.FModelPers.gerMalCedC(sqlWher.Remove(0, 6));
            else
              fListModel.FModelPers.exibMaladirPadr(sqlWher, null, null, false, false);
          }
          fListModel.Dispose();
					break;
				case 10:			// MUDANÇA DE LOTAÇÃO EM MASSA
					// Default clause excluding situation '2'. An advanced filter, when given,
					// replaces this clause entirely instead of being appended to it.
					sqlWher  = "where SV.SITUA_SERVI <> '2'";
          // This filter dialog is created only to copy its height and width onto the list shown
          // below, and is disposed right away.
          frmFiltCons fFCons2 = new frmFiltCons(true, false, "", "");
          int alt = fFCons2.Height;
          int lar = fFCons2.Width;
          fFCons2.Dispose();
          frmFilAvancado fFAv2 = new frmFilAvancado(classes.infoBD.frmPrin.AuxFiltAvanc, "1", null, false);
          // The event-type and leave tabs are removed, so only the remaining criteria can be used
          // for this wizard.
          fFAv2.tabControl1.TabPages.Remove(fFAv2.tabTipEv);
          fFAv2.tabControl1.TabPages.Remove(fFAv2.tabAfast);
          if (fFAv2.ShowDialog() == DialogResult.OK)
					  if (!classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher.Equals(""))
              sqlWher = "where " + classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher;
          fFAv2.Dispose();

          frmExibFuncFil fExib = new frmExibFuncFil("", sqlWher, true, true);
          fExib.Text = "Assistente para mudança de lotação";
          fExib.Height = alt;
          fExib.Width = lar;
          fExib.btnOk.Text = "&Avançar";
          fExib.chBxSalvar.Checked = true;
          fExib.chBxSalvar.Visible = false;
          // Cancelling the list clears sqlWher, so the lotação wizard does not open.
          if (fExib.ShowDialog() != DialogResult.OK)
            sqlWher = "";
          fExib.Dispose();
          fExib = null;

					if (!sqlWher.Trim().Equals(""))
					{
						frmAltLotMassa fAltLotMassa = new frmAltLotMassa(sqlWher);
						fAltLotMassa.Text = "Assistente para mudança de lotação";
						fAltLotMassa.ShowDialog();
            fAltLotMassa.Dispose();
					}
					// Clears the stored checked matrículas after the wizard, whether or not it
					// ran, so a later batch does not reuse this selection.
					classes.infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrChec(), "");
					break;
				case 11:			// ALTERAÇÃO CADASTRAL EM MASSA
					switch (frmFuncoes.getPosConsult("Alteração cadastral em massa", 0, new string[] { "SERVIDORES", "EVENTOS FIXOS", "IMPORTAR FOTOS", "Forçar envio de retificações p/ o ESocial por Planilha" }, 350))
					{
						case 1:		// Alterar servidor(es)
							frmAltCadMassa fAltCadMassa1 = new frmAltCadMassa("1");
							fAltCadMassa1.ShowDialog();
              fAltCadMassa1.Dispose();

							// Observations are reloaded only when their tab is the one on screen.
							if (tabControlServ.SelectedTab == tbInfExtras)
								carrListObs();
						break;
						case 2:		// Alterar eventos fixos
							frmAltCadMassa fAltCadMassa2 = new frmAltCadMassa("2");
							fAltCadMassa2.ShowDialog();
							fAltCadMassa2.Dispose();
						break;
						case 3:		// Importar fotos
              frmSalvFotoEmMassa fSalvFotMassa = new frmSalvFotoEmMassa();
              fSalvFotMassa.ShowDialog();
              fSalvFotMassa.Dispose();
						break;
						case 4:		// Forçar envio de retificações p/ o ESocial por Planilha
              frmOpcoes3 fOpc = new frmOpcoes3();
              fOpc.rbOpcao_1.Text = "Gerar pendencia de retificação do cadastro (2200 ou similar)";
              fOpc.rbOpcao_2.Text = "Alteração do cadastro do servidor (2205 ou similar)";
              fOpc.rbOpcao_3.Text = "Alteração do vínculo do servidor (2206 ou similar)";
              if (fOpc.ShowDialog() == DialogResult.OK)
              {
                SYRELINClassBD classe = null;
                OpenFileDialog fOpen = new OpenFileDialog();
                if (fOpen.ShowDialog() == DialogResult.OK)
                {
                  // The spreadsheet must identify each row by a CODIG_VINCU column, or else a
                  // MATRICULA column; if neither exists, the error message names MATRICULA.
                  DataTable tbExcel = ModelPers.getTblExcel(fOpen.FileName);
                  string matricName = "CODIG_VINCU";
                  if (!Funcoes.columExist(tbExcel, matricName))
                    matricName = "MATRICULA";
                  if (!Funcoes.columExist(tbExcel, matricName))
                    Funcao.msgErroSimpl("Campo: " + matricName + " não foi encontrado na planilha!");
                  else
                  {
                    utils.inicParada("Aguarde, ajustando para retificação...");
                    foreach (DataRow nw in tbExcel.Rows)
                    {
                      utils.cancParada(tbExcel.Rows.Count, false);

                      // Option 1 adds a retification pending item for each vínculo found. Options
                      // 2 and 3 queue a change record for the servidor or the vínculo, and rows
                      // whose key is not found are skipped through chavNula.
                      if (fOpc.rbOpcao_1.Checked)
                      {
                        servi = new ServiVincul();
                        servi.CodVincul.Value = nw[matricName].ToString();
                        if (servi.setVlrObjChave())
                          frmESocial.addPRetif(servi);
                        servi = null;
                      }
                      else
                      {
                        if (fOpc.rbOpcao_2.Checked)
                        {
                          classe = new Servidor();
                          classe = ((Servidor)classe).getServidor(nw[matricName].ToString());
                        }
                        else
                        {
                          classe = new ServiVincul();
                          ((ServiVincul)classe).CodVincul.Value = nw[matricName].ToString();
                          classe.setVlrObjChave();
                        }
                        if (!Funcao.chavNula(classe))
                          frmESocial.addAlterSV(classe, false, DateTime.MinValue);
                        classe = null;
                      }
                    }
                    utils.finalParada();
                  }
                  tbExcel.Dispose();
                }
                fOpen.Dispose();
              }
              fOpc.Dispose();
						break;
					}
					// Reopens the main menu with entry 11 preselected after the mass-change
					// submenu.
					clicF6(11);
					break;
				case 12:			// HISTORICO DE FÉRIAS DO SERVIDOR
          servi = new ServiVincul();
          servi.CodVincul.Value = edtMatricula.Text;
          servi.setVlrObjChave();
          // Opens the vínculo's vacation list for the month of the database date, with OK hidden
          // and the add-vacation-period button shown.
          frmListFerInd fListFerind = new frmListFerInd(servi, Funcao.getData(servi.ExecBco).ToString("MM/yyyy"));
          fListFerind.btnOk.Visible = false;
          fListFerind.btnAddGozo.Visible = true;
          fListFerind.Text = "Férias de: " + edtMatricula.Text + " " + edtNome.Text;
					fListFerind.ShowDialog();
          fListFerind.Dispose();
					break;
				case 13:			// HISTORICO DE NOMEAÇÕES DO SERVIDOR
					frmListMovFuncao fListMovFuncao = new frmListMovFuncao(edtMatricula.Text);
					fListMovFuncao.ShowDialog();
          fListMovFuncao.Dispose();
					break;
				case 14:			// CAMPOS PERSONALIZADOS
					// Custom fields can be edited only while btnSalvar is disabled; otherwise the
					// user must save the current servidor first.
					if (!btnSalvar.Enabled)
					{
						frmListCposExtras  fListCposExtras = new frmListCposExtras(Objeto, "Campos personalizados da Tabela de Servidores");
						fListCposExtras.ShowDialog();
            fListCposExtras.Dispose();
					}
					else
						Funcao.msgErroSimpl("Será necessário salvar o servidor atual antes de criar novo campo!");
					break;
        case 15:			// CTC INSS PDF
          DateTime dataIni = DateTime.Now;
          // The default start of the period is five years before today. It is replaced by the
          // earliest admission date among all vínculos of this servidor when that date is present.
          DateTime firstDataAdmi = dataIni.AddYears(-5);

          // Busca data de admissão mais antiga existente
          string sqlFolha = "select min(SV.DTADM_SERVI) as MENOR from SERVI_VINCU SV where SV.CODIG_SERVI = '" + ((Servidor)Objeto).Chave.Value + "'";
          dsw = classes.infoBD.ObjConexao.getDataSet(sqlFolha, ref classes.infoBD.Conn);
          if (dsw.Tables[0].Rows.Count > 0)
            if (!dsw.Tables[0].Rows[0][0].ToString().Equals(""))
              firstDataAdmi = Funcoes.StrToDate(dsw.Tables[0].Rows[0][0].ToString());
          dsw.Dispose();

          // Joins the vínculo with the servidor, secretariat, sector, section, cargo and function
          // tables. These are inner joins, so a missing reference in any of them returns no row.
          sqlFolha = "select SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI,S.DTNAS_SERVI, S.PASEP_SERVI, SEC.DESCR_SECRE, SC.DESCR_SECAO, CG.DESCR_CARGO as CARGO, " +
                      "FC.DESCR_CARGO as FUNCAO, SV.DTADM_SERVI, ST.DESCR_SETOR " +
                      "from SERVI_VINCU SV " +
                      "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                      "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +
                      "join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR " +
                      "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO " +
                      "join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO " +
                      "join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " +
                      "where SV.CODIG_VINCU = '" + edtMatricula.Text.Replace("'", "''") + "'";
          dsw = classes.infoBD.ObjConexao.getDataSet(sqlFolha, ref classes.infoBD.Conn);

          // The user picks the contribution period, offered from the earliest admission up to
          // today, before the report is built from the row and that period.
          Periodo per = utils.getPeriod("Informe o periodo do Tempo de Contribuição", firstDataAdmi, DateTime.Now);
          CTCInssPdf ctcInssPdf = new CTCInssPdf(dsw.Tables[0], per);
          Report cet2 = ctcInssPdf.getCTCPdf();
          // A null report means nothing was generated. Otherwise the PDF overwrites CTCInss.pdf
          // next to the executable and is shown in the viewer.
          if (cet2 != null)
          {
            string arq2 = Application.StartupPath + "\\CTCInss.pdf";
            cet2.Save(arq2);

            RPMReport rpm = new RPMReport("");
            rpm.visualiza(arq2);
            rpm = null;
          }
          cet2 = null; ctcInssPdf = null;
          dsw.Dispose();
          break;
        case 16:
          Relatorio fRelatorio2 = new Relatorio();
          // Prints the history report for the Servidor held in Objeto.
          fRelatorio2.impHistor((Servidor)Objeto);
          fRelatorio2 = null;
          break;
			}
		}
	}
}
