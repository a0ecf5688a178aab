/*
 * Windows dialog that migrates payroll registration data from spreadsheets in a directory the user
 * types, and offers three MANAD file utilities. The OK button runs six readers in a fixed order.
 * Each reader turns one spreadsheet into a DataTable whose columns Migracao.addCposObjTbl lays out
 * for a target object, and all six tables go to one Migracao object, which runs migrCadastro. The
 * readers share the employee table FTBLFunci: getTblServidor loads and sorts it, getTblDepend only
 * reads it, and getTblServiVincu loads it unsorted when it is still null. The other buttons pass
 * MANAD files to frmManad or join them into one text file.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Componentes.SYRELIN.Bases;
using comum;

using System.IO;
using Folha.classes;
using Folha.forms;

namespace Folha.forms
{
	/// <summary>
	/// Dialog built on frmDialogo; btnOk, btnFechar, panel1 and panel2 are not declared here and
	/// come from that base form.
	/// </summary>
	public class frmMigraAlterData : frmDialogo
	{
		//------------------------------- SEPARADOR  -----------------------------------
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Directory typed by the user. Every reader builds its file path by appending a backslash
		/// and a fixed spreadsheet name, such as "\Funcionarios.xls", to this text.
		/// </summary>
		private System.Windows.Forms.TextBox edtCaminhoInst;
        private Button btnAjustManad;
        private Button btnJuntMANAD;
        private Button btnAjustVincEmpr;
        /// <summary>
        /// Employee rows shared across readers. btnOk_Click resets it to null so each run reloads
        /// it. getTblServidor fills it, getTblDepend looks employees up in it, and getTblServiVincu
        /// loads it only if it is still null.
        /// </summary>
        private DataTable FTBLFunci = null;
        private System.ComponentModel.IContainer components = null;

		public frmMigraAlterData()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds the event-type table from Eventos.xls and returns null when the file is missing
		/// or the user stops. Each source row gives one target row: StTipo "A" becomes "V" and any
		/// other value "D". Each S/N flag becomes "1" for "S" and "2" otherwise. StComputaINSS sets
		/// both APLIC_PREVI and APLIC_IPMA, and StComputaDecTerceiro sets both CALCU_DECIM and
		/// CALCU_FERIA.
		/// </summary>
		private DataTable getTblTipEvto(Migracao objMigrac)
		{
			string FNomeArq = edtCaminhoInst.Text + @"\Eventos.xls";
			DataTable dtbl     = null;
			DataTable dtbl2    = null;
			DataRow lin        = null;
			if (File.Exists(FNomeArq))
			{
				bool vndVinc = true;
				dtbl = ModelPers.getTblExcel(FNomeArq);
				// If EVENT_VINCULADO is missing, the user may go on without it; vndVinc then stays
				// false and EVVIN_TIPEV is never filled. Answering No re-enables OK and returns
				// null, while btnOk_Click still goes on with the other readers.
				if (!(Funcoes.columExist(dtbl, "EVENT_VINCULADO")))
				{
					vndVinc = false;
					if (MessageBox.Show("A Coluna EVENT_VINCULADO que identifica o evento não foi encontrada\n" +
										"Deseja continuar mesmo assim?","Gestão Pública",MessageBoxButtons.YesNo,MessageBoxIcon.Question,
                                                                               MessageBoxDefaultButton.Button2) == DialogResult.No)
					{
						btnOk.Enabled = true;
						dtbl.Dispose();
						return null;
					}
				}
				utils.inicParada("AGUARDE, ajustando os Tipos de Eventos...");
				dtbl2 = new DataTable();
				objMigrac.addCposObjTbl(new TipoEvento(),ref dtbl2);
				foreach (DataRow lin1 in dtbl.Rows)
				{
					// The loop stops early when utils.cancParada returns true. The code after the
					// loop still runs, so finalParada is reached and the rows built so far are
					// returned.
					if (utils.cancParada(dtbl.Rows.Count, true))
						break;
					lin = dtbl2.NewRow();
					lin["CODIG_TIPEV"]  = lin1["CdChamada"].ToString();
					lin["DESCR_TIPEV"]  = lin1["NmEvento"].ToString();
					if (lin1["StTipo"].ToString().Equals("A"))
						lin["TIPO_TIPEV"] = "V";
					else
						lin["TIPO_TIPEV"] = "D";
					if (lin1["StComputaINSS"].ToString().Equals("S"))
					{
						lin["APLIC_PREVI"] = "1";
						lin["APLIC_IPMA"] = "1";
					}
					else
					{
						lin["APLIC_PREVI"] = "2";
						lin["APLIC_IPMA"] = "2";
					}
					if (lin1["StComputaIRRF"].ToString().Equals("S"))
						lin["APLIC_IRRF"] = "1";
					else
						lin["APLIC_IRRF"] = "2";

					if (lin1["StComputaDecTerceiro"].ToString().Equals("S"))
					{
						lin["CALCU_DECIM"] = "1";
						lin["CALCU_FERIA"] = "1";
					}
					else
					{
						lin["CALCU_DECIM"] = "2";
						lin["CALCU_FERIA"] = "2";
					}
					if (vndVinc == true)
					{
						// An empty linked event is written back into the source row as "999"
						// before it is copied, so for example "" becomes EVVIN_TIPEV "999".
						if (lin1["EVENT_VINCULADO"].ToString().Equals(""))
							lin1["EVENT_VINCULADO"] = "999";
						lin["EVVIN_TIPEV"] = lin1["EVENT_VINCULADO"].ToString();
					}
					dtbl2.Rows.Add(lin);
				}
				lin = null;
				dtbl.Dispose();
				utils.finalParada();
			}
			else
				MessageBox.Show("Arquivo: " + FNomeArq + " não foi encontrado!!!");
			return dtbl2;
		}

		/// <summary>
		/// Builds the employee table from Funcionarios.xls and looks bank and agency codes up in
		/// Bancos.xls and Agencia.xls. All three files must exist; the two lookup files are checked
		/// first, and the first one missing shows a message and stops the method.
		/// </summary>
		private DataTable getTblServidor(Migracao objMigrac)
		{
			DataTable dtbl2      = null;
			DataTable dtblBancos = null;
			DataTable dtblAgenci = null;
			DataRow   lin        = null;
			DataRow   linAux     = null;
			bool      FExisArqs  = true;
			string    FNomeArq   = edtCaminhoInst.Text + @"\Funcionarios.xls";
			string    FNomeArqB  = edtCaminhoInst.Text + @"\Bancos.xls";
			string    FNomeArqA  = edtCaminhoInst.Text + @"\Agencia.xls";

			// Recuperando as tabelas que vou usar
			if (!File.Exists(FNomeArqB))
			{
				MessageBox.Show("O arquivo: " + FNomeArqB + " não foi encontrado!!!");
				FExisArqs = false;
			}
			else
			{
				if (!File.Exists(FNomeArqA))
				{
					MessageBox.Show("O arquivo: " + FNomeArqA + " não foi encontrado!!!");
					FExisArqs = false;
				}
			}
			if (FExisArqs)
                if (File.Exists(FNomeArq))
                {
                    string FCpoBanco   = "BANCO_SYRELIN";
                    dtblBancos = ModelPers.getTblExcel(FNomeArqB);
                    // The bank code comes from BANCO_SYRELIN, or from CdChamada if the user
                    // accepts. Declining returns before FTBLFunci is loaded.
                    if (!(Funcoes.columExist(dtblBancos, FCpoBanco)))
                    {
                        FCpoBanco = "CdChamada";
                        if (MessageBox.Show("A Coluna BANCO_SYRELIN que identifica o Banco não foi encontrada\n" +
                                            "Deseja continuar e assumir a coluna: " + FCpoBanco + "?","Gestão Pública",MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            btnOk.Enabled = true;
                            return null;
                        }
                    }
                    // Loads the shared employee table, re-sorted by DtDemissao.
                    // DefaultView.ToTable copies the rows in view order, so later readers and the
                    // loop below see them in that order.
                    FTBLFunci   = ModelPers.getTblExcel(FNomeArq);
                    FTBLFunci.DefaultView.Sort = "DtDemissao";
                    FTBLFunci = FTBLFunci.DefaultView.ToTable();
                    dtblAgenci = ModelPers.getTblExcel(FNomeArqA);
                    utils.inicParada("AGUARDE, ajustando os Servidores...");
                    dtbl2 = new DataTable();
                    objMigrac.addCposObjTbl(new Servidor(),ref dtbl2);
                    foreach (DataRow lin1 in FTBLFunci.Rows)
                    {
                        if (utils.cancParada(FTBLFunci.Rows.Count, true))
                            break;
                        lin = dtbl2.NewRow();
                        lin["CODIG_SERVI"] = lin1["CdChamada"].ToString();
                        lin["NOMES_SERVI"] = lin1["NmFuncionario"].ToString();
                        lin["CPF_SERVI"] = Funcao.soNumero(lin1["NrCPF"].ToString());
                        lin["DTNAS_SERVI"] = frmMigraVFatec.ajusDatAoContr(lin1["DtNascimento"].ToString());
                        // Sex defaults to "1", and only "F" turns it into "2".
                        lin["SEXO_SERVI"] = "1";
                        if (lin1["TpSexo"].ToString().Equals("F"))
                            lin["SEXO_SERVI"] = "2";
                        lin["IDENT_SERVI"] = lin1["NrIdentidade"].ToString();
                        // Issuing body and issuing state are joined with a slash, so "SSP" and
                        // "MG" give "SSP/MG".
                        lin["ORGAO_IDENT"] = lin1["NmOrgaoExpedidor"].ToString() + "/" + lin1["CdUFExpedicao"].ToString();
                        lin["EXPED_IDENT"] = frmMigraVFatec.ajusDatAoContr(lin1["DtExpedicao"].ToString());
                        lin["LOGRA_SERVI"] = lin1["NmEndereco"].ToString();
                        lin["NRRES_SERVI"] = lin1["NrEndereco"].ToString();
                        lin["BAIRR_SERVI"] = lin1["NmBairro"].ToString();
                        lin["CIDAD_SERVI"] = lin1["NmCidade"].ToString();
                        lin["ESTAD_SERVI"] = lin1["CdUF"].ToString();
                        lin["CEP_SERVI"]   = lin1["NrCEP"].ToString();
                        lin["MAE_SERVI"]   = lin1["NmMae"].ToString();
                        lin["PAI_SERVI"]   = lin1["NmPai"].ToString();
                        lin["NACIO_SERVI"] = lin1["NmNacionalidade"].ToString();
                        lin["NUMER_TITUL"] = lin1["NrTituloEleitor"].ToString();
                        lin["SECAO_TITUL"] = lin1["NrSecaoEleitoral"].ToString();
                        lin["ZONA_TITUL"]  = lin1["NrZonaEleitoral"].ToString();
                        lin["NUMER_CTPS"]  = lin1["NrCTPS"].ToString();
                        lin["SERIE_CTPS"]  = lin1["NrSerieCTPS"].ToString();
                        lin["EMISS_CTPS"]  = frmMigraVFatec.ajusDatAoContr(lin1["DtExpedicaoCTPS"].ToString());
                        lin["DRT_CTPS"]    = lin1["CdUFCTPS"].ToString();
                        lin["CIDAD_NASCI"] = lin1["NmMunNascimento"].ToString();
                        lin["ESTAD_NASCI"] = lin1["CdUFNascimento"].ToString();
                        lin["FONE_SERVI"]  = lin1["NrTelefone"].ToString();
                        lin["NUMER_CNH"]   = lin1["NrCarteiraHabilitacao"].ToString();
                        lin["CATEG_CNH"]   = lin1["TpHabilitacao"].ToString();
                        lin["VENCI_CNH"]   = lin1["DtVctoHabilitacao"].ToString();
                        lin["NUMER_REGIS"] = lin1["termo_matricula_certidao_civil"].ToString();
                        lin["FOLHA_REGIS"] = lin1["folha_certidao_civil"].ToString();
                        lin["LIVRO_REGIS"] = lin1["livro_certidao_civil"].ToString();
                        lin["RESER_SERVI"] = lin1["NrCertificadoReservista"].ToString();
                        lin["PASEP_SERVI"] = lin1["NrPISPASEP"].ToString();
                        // Only "C" ("1") and "S" ("2") are mapped. Any other marital status leaves
                        // CIVIL_SERVI unset, and likewise DEFIC_SERVI is set to "2" only when
                        // StDeficiente is "S".
                        if (lin1["TpEstadoCivil"].ToString().Equals("C"))
                            lin["CIVIL_SERVI"] = "1";
                        else if (lin1["TpEstadoCivil"].ToString().Equals("S"))
                            lin["CIVIL_SERVI"] = "2";
                        if (lin1["StDeficiente"].ToString().Equals("S"))
                            lin["DEFIC_SERVI"] = "2";
                        lin["RACOR_SERVI"] = lin1["TpCorRaca"].ToString();
                        lin["GRINS_SERVI"] = lin1["TpInstrucao"].ToString();
                        lin["VINCU_SERVI"] = lin1["TpVinculo"].ToString();
                        // The bank is matched on IdBanco and the agency on the pair IdBanco plus
                        // IdAgencia. With no match the column stays unset. The bank code comes
                        // from the column chosen earlier (BANCO_SYRELIN or CdChamada).
                        linAux = utils.getLinhaTBL(dtblBancos, "IdBanco", lin1["IdBanco"].ToString());
                        if (linAux != null)
                            lin["BANCO_SERVI"] = linAux[FCpoBanco].ToString();
                        linAux = utils.getLinhaTBL(dtblAgenci, "IdBanco", "IdAgencia",lin1["IdBanco"].ToString(),lin1["IdAgencia"].ToString());
                        if (linAux != null)
                            lin["AGENC_SERVI"] = linAux["CdChamada"].ToString();
                        lin["CONTA_SERVI"] = lin1["NrContaCorrente"].ToString();
                        lin["TPCTA_SERVI"] = "C";
                        dtbl2.Rows.Add(lin);
                        linAux = null;
                    }
                    lin = null;
                    utils.finalParada();
                }
				else
					MessageBox.Show("Arquivo: " + FNomeArq + " não foi encontrado!!!");
			return dtbl2;
		}

		/// <summary>
		/// Builds the dependant table from Dependentes.xls. It needs FTBLFunci already loaded by
		/// getTblServidor, because each dependant's IdFuncionario is resolved to the employee's
		/// CdChamada. Dependants with no matching employee are skipped.
		/// </summary>
		private DataTable getTblDepend(Migracao objMigrac)
		{
			DataTable dtbl       = null;
			DataTable dtbl2      = null;
			DataRow   lin        = null;
			DataRow   linFunc    = null;
			string FNomeArq   = edtCaminhoInst.Text + @"\Dependentes.xls";

			if (File.Exists(FNomeArq))
			{
				dtbl2      = ModelPers.getTblExcel(FNomeArq);
				utils.inicParada("AGUARDE, ajustando os Dependentes...");
				dtbl = new DataTable();
				objMigrac.addCposObjTbl(new Dependente(),ref dtbl);
				foreach (DataRow lin1 in dtbl2.Rows)
				{
					if (utils.cancParada(dtbl2.Rows.Count, true))
						break;
					linFunc = utils.getLinhaTBL(FTBLFunci,"IdFuncionario",lin1["IdFuncionario"].ToString());
					if (linFunc != null)
					{
						lin = dtbl.NewRow();
						lin["CODIG_DEPEN"] = lin1["CdChamada"].ToString();
						lin["NOMES_DEPEN"] = lin1["NmDependente"].ToString();
						lin["CODIG_SERVI"] = linFunc["CdChamada"].ToString();
						lin["NASCI_DEPEN"] = frmMigraVFatec.ajusDatAoContr(lin1["DtNascimento"].ToString());
						// Only TpRelacao "3" sets PAREN_DEPEN to "1", and only StInvalido "S" sets
						// DEFIC_DEPEN to "1". Other values leave those columns unset.
						if (lin1["TpRelacao"].ToString().Equals("3"))
							lin["PAREN_DEPEN"] = "1";
						if (lin1["StInvalido"].ToString().Equals("S"))
							lin["DEFIC_DEPEN"] = "1";
						dtbl.Rows.Add(lin);
					}
					linFunc = null;
				}
				lin = null;
				dtbl2.Dispose();
				utils.finalParada();
			}
			else
				MessageBox.Show("Arquivo: " + FNomeArq + " não foi encontrado!!!");
			return dtbl;
		}

		/// <summary>
		/// Builds the budget-unit table from Setores.xls, keeping only departments whose IdEmpresa
		/// is "1"; rows from any other company are skipped.
		/// </summary>
		private DataTable getTblSecret(Migracao objMigrac)
		{
			DataTable dtbl       = null;
			DataTable dtbl2      = null;
			DataRow   lin        = null;
			string FNomeArq   = edtCaminhoInst.Text + @"\Setores.xls";

			if (File.Exists(FNomeArq))
			{
				dtbl2      = ModelPers.getTblExcel(FNomeArq);
				utils.inicParada("AGUARDE, ajustando as U. Orçamentárias...");
				dtbl = new DataTable();
				objMigrac.addCposObjTbl(new UnidOrcam(),ref dtbl);
				foreach (DataRow lin1 in dtbl2.Rows)
				{
					if (utils.cancParada(dtbl2.Rows.Count, true))
						break;
					if (lin1["IdEmpresa"].ToString().Equals("1"))
					{
						lin = dtbl.NewRow();
						lin["CODIG_SECRE"] = lin1["CdChamada"].ToString();
						lin["DESCR_SECRE"] = lin1["NmDepartamento"].ToString();
						dtbl.Rows.Add(lin);
					}
				}
				lin = null;
				dtbl2.Dispose();
				utils.finalParada();
			}
			else
				MessageBox.Show("Arquivo: " + FNomeArq + " não foi encontrado!!!");
			return dtbl;
		}

		/// <summary>
		/// Builds the job table from FuncoesB.xls. Every job gets the fixed code "999" in
		/// CODIG_RPMCG and the value "0,00", written with a decimal comma.
		/// </summary>
		private DataTable getTblCargo(Migracao objMigrac)
		{
			DataTable dtbl       = null;
			DataTable dtbl2      = null;
			DataRow   lin        = null;
			string FNomeArq   = edtCaminhoInst.Text + @"\FuncoesB.xls";

			if (File.Exists(FNomeArq))
			{
				dtbl2      = ModelPers.getTblExcel(FNomeArq);
				utils.inicParada("AGUARDE, ajustando os Cargos...");
				dtbl = new DataTable();
				objMigrac.addCposObjTbl(new Cargo(),ref dtbl);
				foreach (DataRow lin1 in dtbl2.Rows)
				{
					if (utils.cancParada(dtbl2.Rows.Count, true))
						break;
					lin = dtbl.NewRow();
					lin["CODIG_CARGO"] = lin1["CdChamada"].ToString();
					lin["DESCR_CARGO"] = lin1["NmFuncao"].ToString();
					lin["CODIG_RPMCG"] = "999";
					lin["VALOR_CARGO"] = "0,00";
					dtbl.Rows.Add(lin);
				}
				lin = null;
				dtbl2.Dispose();
				utils.finalParada();
			}
			else
				MessageBox.Show("Arquivo: " + FNomeArq + " não foi encontrado!!!");
			return dtbl;
		}

		/// <summary>
		/// Builds one employment-link row per employee from Funcionarios.xls, with department and
		/// job codes taken from Setores.xls and FuncoesB.xls. The file checks follow the same order
		/// as getTblServidor. If FTBLFunci was not loaded earlier, it is read here without the
		/// DtDemissao sort.
		/// </summary>
		private DataTable getTblServiVincu(Migracao objMigrac)
		{
			DataTable dtbl       = null;
			DataTable dtblDepart = null;
			DataTable dtblCargo  = null;
			DataRow   lin        = null;
			DataRow   linAux     = null;
			bool      FExisArqs  = true;
			string    FNomeArq   = edtCaminhoInst.Text + @"\Funcionarios.xls";
			string    FNomeArqS  = edtCaminhoInst.Text + @"\Setores.xls";
			string    FNomeArqC  = edtCaminhoInst.Text + @"\FuncoesB.xls";

			if (!(File.Exists(FNomeArqS)))
			{
				MessageBox.Show("O arquivo: " + FNomeArqS + " não foi encontrado!!!");
				FExisArqs = false;
			}
			else
			{
				if (!(File.Exists(FNomeArqC)))
				{
					MessageBox.Show("O arquivo: " + FNomeArqC + " não foi encontrado!!!");
					FExisArqs = false;
				}
			}
			if (FExisArqs)
				if (File.Exists(FNomeArq))
				{
					dtblDepart = ModelPers.getTblExcel(FNomeArqS);
					dtblCargo  = ModelPers.getTblExcel(FNomeArqC);
					if (FTBLFunci == null)
						FTBLFunci  = ModelPers.getTblExcel(FNomeArq);
					utils.inicParada("AGUARDE, ajustando os Vínculos...");
					dtbl = new DataTable();
					objMigrac.addCposObjTbl(new ServiVincul(),ref dtbl);
					// Three extra columns beyond the ServiVincul fields copy the employee's name,
					// CPF and PIS/PASEP into each link row.
					dtbl.Columns.Add("NOMES_SERVI");
					dtbl.Columns.Add("CPF_SERVI");
					dtbl.Columns.Add("PASEP_SERVI");
					foreach (DataRow lin1 in FTBLFunci.Rows)
					{
						if (utils.cancParada(FTBLFunci.Rows.Count, true))
							break;
						lin = dtbl.NewRow();
						// The link code is the employee code left-padded with zeros to six
						// characters, so "123" becomes "000123". Codes already six or more
						// characters long are kept as they are.
						lin["CODIG_VINCU"] = lin1["CdChamada"].ToString().PadLeft(6,'0');
						lin["CODIG_SERVI"] = lin1["CdChamada"].ToString();
						// Sector defaults to "3". It is replaced by getSitFuncNaMarr's result for
						// the upper-cased department name only when the department is found.
						lin["CODIG_SETOR"] = "3";
						// The department lookup fixes IdEmpresa at "1", the same company filter
						// getTblSecret uses, so the unit codes here match the units that were
						// migrated.
						linAux = utils.getLinhaTBL(dtblDepart,"IdEmpresa","IdDepartamento","1",lin1["IdDepartamento"].ToString());
						if ( linAux != null)
						{
							lin["CODIG_EMPRE"] = linAux["CdChamada"].ToString();
							lin["CODIG_SETOR"] = frmMigraFolli.getSitFuncNaMarr(linAux["NmDepartamento"].ToString().ToUpper()).ToString();
						}
						lin["SECAO_SERVI"] = "1";
						linAux = utils.getLinhaTBL(dtblCargo,"IdFuncao",lin1["IdFuncao"].ToString());
						if ( linAux != null)
							lin["CODIG_CARGO"] = linAux["CdChamada"].ToString();
						lin["DTADM_SERVI"]  = frmMigraVFatec.ajusDatAoContr(lin1["DtAdmissao"].ToString());
						lin["DTDEM_SERVI"]  = frmMigraVFatec.ajusDatAoContr(lin1["DtDemissao"].ToString());
						lin["NOMES_SERVI"]  = lin1["NmFuncionario"].ToString();
						lin["CPF_SERVI"]    = Funcao.soNumero(lin1["NrCPF"].ToString());
						lin["PASEP_SERVI"]  = lin1["NrPISPASEP"].ToString();
						dtbl.Rows.Add(lin);
					}
					lin = null;
					utils.finalParada();
				}
				else
					MessageBox.Show("Arquivo: " + FNomeArq + " não foi encontrado!!!");
			return dtbl;
		}

        /// <summary>
        /// Disables OK while it runs and clears FTBLFunci so the employee table is re-read.
        /// getTblServidor must stay before getTblDepend and getTblServiVincu, because they depend
        /// on the shared table it loads. Any reader may return null, and the result is assigned and
        /// migrCadastro(true) called either way.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            btnOk.Enabled = false;
            FTBLFunci = null;

            Migracao objMigr = new Migracao();
            objMigr.TblTpEvto = getTblTipEvto(objMigr);
            objMigr.TblServidor = getTblServidor(objMigr);
            objMigr.TblDepend = getTblDepend(objMigr);
            objMigr.TblUnOrc = getTblSecret(objMigr);
            objMigr.TblCargo = getTblCargo(objMigr);
            objMigr.TblServVinc = getTblServiVincu(objMigr);
            objMigr.migrCadastro(true);
            objMigr = null;

            btnOk.Enabled = true;
        }

        /// <summary>
        /// gerCSVArqManad fills dirCSV through ref. If it stays empty, nothing else runs. Otherwise
        /// the summary table built from that directory feeds migrFinanc and is then disposed.
        /// </summary>
        private void btnAjustManad_Click(object sender, EventArgs e)
        {
            string dirCSV = "";
            frmManad.gerCSVArqManad(ref dirCSV);
            if (!dirCSV.Equals(""))
            {
                DataTable dtblResumao = frmManad.getTblResumao(  dirCSV, false, "" );
                if (dtblResumao != null)
                {
                    Migracao objMigrac = new Migracao();
                    objMigrac.TblFinanc = dtblResumao;
                    objMigrac.migrFinanc();
                    objMigrac = null;                   
                    dtblResumao.Dispose();
                }
                dtblResumao = null;
            }
        }

        /// <summary>
        /// Joins every file under the chosen directory tree, subfolders included, whose upper-cased
        /// name contains "MANAD" and not "GERAL" into MANADGeral.txt in that directory. The GERAL
        /// test also keeps the output file out of the input list.
        /// </summary>
        private void btnJuntMANAD_Click(object sender, EventArgs e)
        {
            string FCampoArr = "Informe o diretório com os arquivos MANAD";
            string dirArqsMANAD =  utils.inputQuery(FCampoArr, "",false);
            if (dirArqsMANAD.Trim().Equals(""))
                return;
            if (!(Directory.Exists(dirArqsMANAD)))
            {
                MessageBox.Show("Diretorio nao localizado. Verifique...","Gestão Pública",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
            else
            {
                // false means any existing MANADGeral.txt is overwritten, and input and output
                // both use the system default encoding.
                StreamWriter txtTEMPOU = new StreamWriter(dirArqsMANAD + "\\MANADGeral.txt", false, System.Text.Encoding.Default);
                StreamReader txtTEMP;
                int qtdeLin = 0;

                DirectoryInfo dirinfo = new DirectoryInfo(dirArqsMANAD);
                FileInfo[] vetFileInfo = dirinfo.GetFiles("*", SearchOption.AllDirectories);
                foreach (FileInfo file in vetFileInfo)
                {
                    if (file.Name.ToUpper().IndexOf("MANAD") >= 0 && file.Name.ToUpper().IndexOf("GERAL") < 0)
                    {
                        utils.inicParada("Arquivo: " + file.Name);
                        qtdeLin = 0;
                        // Each file is read twice. The first pass only counts lines, and that
                        // count goes to utils.cancParada on the second pass, which copies the
                        // lines.
                        txtTEMP = new StreamReader(file.FullName, System.Text.Encoding.Default);
                        string linha = txtTEMP.ReadLine();
                        while (linha != null)
                        {
                            qtdeLin++;
                            linha = txtTEMP.ReadLine();
                        }
                        txtTEMP.Close();
                        txtTEMP.Dispose();
                        txtTEMP = null;
                        txtTEMP = new StreamReader(file.FullName, System.Text.Encoding.Default);
                        linha = txtTEMP.ReadLine();
                        while (linha != null)
                        {
                            // The result of cancParada is not checked here, so the copy always
                            // runs to the end of each file.
                            utils.cancParada(qtdeLin,false);
                            txtTEMPOU.WriteLine(linha);
                            linha = txtTEMP.ReadLine();
                        }
                        txtTEMP.Close();
                        txtTEMP.Dispose();
                        txtTEMP = null;
                        utils.finalParada();
                    }
                }
                dirinfo = null;
                vetFileInfo = null;

                // Disposing the writer flushes and closes MANADGeral.txt, so the joined file is
                // complete only from this point on.
                txtTEMPOU.Dispose();
                txtTEMPOU = null;

                MessageBox.Show("Finalmente!!!");
                
            }
        }

        /// <summary>
        /// Same CSV step as btnAjustManad_Click. A non-empty directory is handed to
        /// frmManad.ajusVincEmpr instead of the financial migration.
        /// </summary>
        private void btnAjustVincEmpr_Click(object sender, EventArgs e)
        {
            string dirCSV = "";
            frmManad.gerCSVArqManad(ref dirCSV);
            if (!dirCSV.Equals(""))
                frmManad.ajusVincEmpr(dirCSV);
        }

        /// <summary>
        /// Disposes the designer component container, when there is one, before the base form's own
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the four Click handlers. btnAjustManad goes into panel2
        /// beside the inherited OK and Close buttons; the path box and the two other buttons go
        /// into panel1.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.edtCaminhoInst = new System.Windows.Forms.TextBox();
            this.btnAjustManad = new System.Windows.Forms.Button();
            this.btnJuntMANAD = new System.Windows.Forms.Button();
            this.btnAjustVincEmpr = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(234, 4);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(312, 4);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAjustManad);
            this.panel2.Location = new System.Drawing.Point(4, 182);
            this.panel2.Size = new System.Drawing.Size(393, 32);
            this.panel2.Controls.SetChildIndex(this.btnAjustManad, 0);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAjustVincEmpr);
            this.panel1.Controls.Add(this.btnJuntMANAD);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtCaminhoInst);
            this.panel1.Size = new System.Drawing.Size(393, 172);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 16);
            this.label1.TabIndex = 37;
            this.label1.Text = "Diretorio dos Arquivos Excel com os Dados:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtCaminhoInst
            // 
            this.edtCaminhoInst.Location = new System.Drawing.Point(7, 26);
            this.edtCaminhoInst.Name = "edtCaminhoInst";
            this.edtCaminhoInst.Size = new System.Drawing.Size(377, 23);
            this.edtCaminhoInst.TabIndex = 36;
            this.edtCaminhoInst.Text = "D:\\Usuario\\Cliente\\Dados";
            // 
            // btnAjustManad
            // 
            this.btnAjustManad.Location = new System.Drawing.Point(4, 4);
            this.btnAjustManad.Name = "btnAjustManad";
            this.btnAjustManad.Size = new System.Drawing.Size(175, 23);
            this.btnAjustManad.TabIndex = 2;
            this.btnAjustManad.Text = "Migrar Financeiro Manad";
            this.btnAjustManad.UseVisualStyleBackColor = true;
            this.btnAjustManad.Click += new System.EventHandler(this.btnAjustManad_Click);
            // 
            // btnJuntMANAD
            // 
            this.btnJuntMANAD.Location = new System.Drawing.Point(68, 75);
            this.btnJuntMANAD.Name = "btnJuntMANAD";
            this.btnJuntMANAD.Size = new System.Drawing.Size(270, 23);
            this.btnJuntMANAD.TabIndex = 38;
            this.btnJuntMANAD.TabStop = false;
            this.btnJuntMANAD.Text = "Juntar arquivos MANAD em um único";
            this.btnJuntMANAD.UseVisualStyleBackColor = true;
            this.btnJuntMANAD.Click += new System.EventHandler(this.btnJuntMANAD_Click);
            // 
            // btnAjustVincEmpr
            // 
            this.btnAjustVincEmpr.Location = new System.Drawing.Point(68, 116);
            this.btnAjustVincEmpr.Name = "btnAjustVincEmpr";
            this.btnAjustVincEmpr.Size = new System.Drawing.Size(270, 23);
            this.btnAjustVincEmpr.TabIndex = 39;
            this.btnAjustVincEmpr.TabStop = false;
            this.btnAjustVincEmpr.Text = "Ajustar vínculo empregatício pelo MANAD";
            this.btnAjustVincEmpr.UseVisualStyleBackColor = true;
            this.btnAjustVincEmpr.Click += new System.EventHandler(this.btnAjustVincEmpr_Click);
            // 
            // frmMigraAlterData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 218);
            this.Name = "frmMigraAlterData";
            this.Text = "Migracao do AlterData";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
