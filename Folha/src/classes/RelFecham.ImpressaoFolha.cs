using System;
using Componentes.SYRELIN.Bases;
using auxVB;
using System.Data;
using comum;
using System.Windows.Forms;
using Align = Componentes.SYRELIN.Bases.Tipos.Align;

namespace Folha.classes
{
	public partial class RelFecham
	{
		/// <summary>
		/// Accumulates one summary result into tbl, keyed by DESCRICAO: the first call for a
		/// description adds a row, and later calls add their counts and amounts to it. The columns
		/// are created without a type, so they hold strings; each update parses the stored text and
		/// writes the new sum back.
		/// </summary>
		public static void carrTblResRes(ref DataTable tbl, ResRes linResRes)
		{
			// An empty table is given its columns on the first call, so callers can pass a fresh
			// new DataTable().
			if(tbl.Columns.Count == 0)
			{
				tbl.Columns.Add("DESCRICAO");
				tbl.Columns.Add("QTDFUNC");
				tbl.Columns.Add("VANTAGEM");
                tbl.Columns.Add("VT");
                tbl.Columns.Add("ALIM");
                tbl.Columns.Add("DESCONTO");
            }

			// When a row for this description already exists, its values are summed into it, so
			// the same description never gets a second row.
			DataRow linha = utils.getLinhaTBL(tbl, "DESCRICAO", linResRes.Descricao);
			if(linha != null)
			{
				linha["QTDFUNC"] = Funcoes.StrToInt(linha["QTDFUNC"].ToString())+linResRes.QtdFunc;
				linha["VANTAGEM"] = Funcoes.StrToCurrDef(linha["VANTAGEM"].ToString(), 0)+linResRes.Vantag;
                linha["VT"] = Funcoes.StrToCurrDef(linha["VT"].ToString(), 0) + linResRes.ValTransp;
                linha["ALIM"] = Funcoes.StrToCurrDef(linha["ALIM"].ToString(), 0) + linResRes.AuxAlim;
                linha["DESCONTO"] = Funcoes.StrToCurrDef(linha["DESCONTO"].ToString(), 0) + linResRes.Descont;
			}
			else
			{
				linha = tbl.NewRow();
				linha["DESCRICAO"] = linResRes.Descricao;
				linha["QTDFUNC"] = linResRes.QtdFunc;
				linha["VANTAGEM"] = linResRes.Vantag;
                linha["VT"] = linResRes.ValTransp;
                linha["ALIM"] = linResRes.AuxAlim;
                linha["DESCONTO"] = linResRes.Descont;

                tbl.Rows.Add(linha);
			}

			linha = null;
		}

		private void addSubTit(DataRow reg, bool ehAlfab)
		{
			if(report == null)
				return;
			
			if(report.LinTitulo == null)
				return;

			if(ehAlfab)
			{
                FDescSecret = "ORDEM ALFABETICA";
                FDesSecao = "ORDEM ALFABETICA";
			}
			else
			{
				// Orders "1" and "4" head the page by budget unit only; order "4" adds the setor
				// description after a slash. This branch returns early, so the " (Filtro)" suffix
				// below is never added here.
				if(report.OrdFechFol.Equals("1") || report.OrdFechFol.Equals("4"))
				{
					FDescSecret = reg["DESCR_SECRE"].ToString();
					if(report.OrdFechFol.Equals("4"))
						FDescSecret += "/"+reg["DESCR_SETOR"].ToString();
                    FDesSecao = "";
					// The unit text is padded to 79 characters, the same total as the column
					// widths of the detail header. The COLUNA3TIT_GRUPO text is appended after it.
					report.LinTitulo[2] = Funcao.alinhTexto(Align.left, "UN. ORCAMENTARIA: "+FDescSecret, 79)+"COLUNA3TIT_GRUPO";
					return;
				}

                if (report.OrdFechFol.Equals("3"))
                {
                    FDescSecret = "";
                    FDesSecao = Funcao.inserCarac(Align.left, reg["SECAO_SERVI"].ToString(), 3, '0') + "-" + reg["DESCR_SECAO"].ToString();
                }
                else
                {
                    // Codes are padded to three characters with '0' by inserCarac. The section
                    // label combines the budget-unit and section codes, as
                    // "unit/section-description".
                    FDescSecret = Funcao.inserCarac(Align.left, reg["EMPRE_SERVI"].ToString(), 3, '0') + "-" + reg["DESCR_SECRE"].ToString();
                    FDesSecao = Funcao.inserCarac(Align.left, reg["EMPRE_SERVI"].ToString(), 3, '0') + "/" + Funcao.inserCarac(Align.left, reg["SECAO_SERVI"].ToString(), 3, '0') + "-" + reg["DESCR_SECAO"].ToString();
                }
            }

            // When EhPerson is set, the headings are marked " (Filtro)"; empty headings are left
            // empty.
            if (EhPerson)
            {
                if (!FDesSecao.Equals(""))
                    FDesSecao += " (Filtro)";

                if (!FDescSecret.Equals(""))
                    FDescSecret += " (Filtro)";
            }

            // Order "3" uses the full 79 columns for the section. The other orders split the line
            // into 39 columns for the unit and 40 for the section.
            if (report.OrdFechFol.Equals("3"))
                report.LinTitulo[2] = Funcao.alinhTexto(Align.left, "SETOR: " + FDesSecao, 79) + "COLUNA3TIT_GRUPO";
            else
                report.LinTitulo[2] = Funcao.alinhTexto(Align.left, "UN. ORCAMENTARIA: " + FDescSecret, 39) + Funcao.alinhTexto(Align.left, "SETOR: " + FDesSecao, 40) + "COLUNA3TIT_GRUPO";
        }

		/// <summary>
		/// Returns the text for an event's reference column. For event type 8 it first rewrites
		/// QUANT_EVENT in the row itself as a formatted number. When FEhFolOld is not set, the work
		/// and any change to novDescrEvto are delegated to ObjConexao.getRefer; the old-payroll
		/// path leaves novDescrEvto untouched.
		/// </summary>
		public static string getRefer(DataRow linItems, string competencia, ref string novDescrEvto)
		{
			string vRefer = "";

			if(Funcoes.columExist(linItems, "EVVIN_TIPEV"))
				if(linItems["EVVIN_TIPEV"].ToString().Equals("8"))
					linItems["QUANT_EVENT"] = Funcoes.StrToCurr(linItems["QUANT_EVENT"].ToString()).ToString("n");

			if(FEhFolOld)
			{
				bool ehLimit = false;
				// In the old payroll, a quantity that starts with "9999" and is longer than four
				// characters does not hold a quantity. Its remaining characters are the key of a
				// scheduled event, and its end date is looked up instead.
				if(linItems["QUANT_EVENT"].ToString().Length > 4)
					ehLimit = linItems["QUANT_EVENT"].ToString().Substring(0, 4).Equals("9999");
					
				if(ehLimit)
				{
					string chavEvent = (linItems["QUANT_EVENT"].ToString()).Substring(4).Trim();
					
					// Keeps only the digits of MES_FOLHA and inserts a dot after the month. Month
					// 13 is mapped to 12, and "01." is prefixed, so digits 13 followed by the year
					// become "01.12.<year>".
					string dataComp = (Funcao.soNumero(linItems["MES_FOLHA"].ToString())).Insert(2, ".");
					if(dataComp.Substring(0, 2).Equals("13"))
					{
						dataComp = dataComp.Remove(0, 2);
						dataComp = "12"+dataComp;
					}
					dataComp = "01."+dataComp;

					// Single quotes in each value are doubled before it is spliced into the SQL
					// text.
					string sql = "select EP.LIMIT_EVENTO from EVEN_PROGRA EP join SERVIDOR S on EP.CODIG_SERVI = S.CODIG_SERVI where S.MATRI_SERVI = '"+linItems["CODIG_VINCU"].ToString().Replace("'", "''")+"' and EP.CHAVE_EVENTO = '"+chavEvent.Replace("'", "''")+"' and EP.LIMIT_EVENTO >= '"+dataComp.Replace("'", "''")+"'";
					
					DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
					// Returns "AT MM/yy" from the first row found with a limit date. When no row
					// matches or the date is empty, the result is an empty string.
					if(ds.Tables[0].Rows.Count > 0)
						if(!ds.Tables[0].Rows[0]["LIMIT_EVENTO"].ToString().Equals(""))
							vRefer = "AT "+Funcoes.StrToDate(ds.Tables[0].Rows[0]["LIMIT_EVENTO"].ToString()).ToString("MM/yy");
					ds.Dispose();
					ds = null;
					
					return vRefer;
				}
				else
					return linItems["QUANT_EVENT"].ToString();
			}
			else
				return(infoBD.ObjConexao.getRefer(linItems, competencia, ref infoBD.Conn, ref novDescrEvto));
            
		}

		#region Impresoes de relatorios

        /// <summary>
        /// Prints the payroll sheet, or, with arqDirec, writes one spreadsheet row per event and
        /// opens the file. Summaries are printed for each section (when fechResSecSet), for each
        /// budget unit and for the whole report. cpt13 is passed through to impResumo. ImpCPFPsp
        /// adds CPF and PASEP to each servant header.
        /// </summary>
        public void impFolha(string sql, bool fechResSecSet, bool novPagMudSecr, bool arqDirec, bool cpt13,bool ImpCPFPsp)
		{
            bool ImprIdenti = false;
			// The identity question is only asked for one fixed CNPJ; ImprIdenti later adds an RG
			// line per servant.
			if(Empresa.CnpjPrinc.Equals("04873592000107"))
                if(MessageBox.Show("Deseja incluir a Identidade do Servidor na impressão?", "Folha de Pagamento", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    ImprIdenti = true;

            int nQtdFil = 0;
            string strXml = infoBD.frmPrin.getXMLMemor(forms.frmFolha.getTitMatrChec(), ref nQtdFil);
            if(!strXml.Equals(""))
                if(MessageBox.Show("Exibir apenas os servidores salvos em memória?", "Folha de Pagamento", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    strXml = "";
                else
                    report.LinTitulo[1] = "Unidade: FILTRO SALVO EM MEMORIA";

			utils.inicParada("AGUARDE, preparando a Visualização...");

            // The condensed layout is on unless the IMPFOL_CONDEN setting is other than "1", since
            // "1" is the default.
            if (utils.getCfgExtra("IMPFOL_CONDEN", -1, "1").Equals("1"))
			{
                report.MxLinha = 95;
                report.EntLinGraf = 0.5;
			}

			report.ComRodape = false;

            string strWhere = getWhere(sql);

            bool cancel = false;
            // Alphabetical order is detected from the ORDER BY text in sql. In that order, group
            // breaks are turned off in the loop.
            bool ehOrdenFunc = sql.IndexOf("S.NOMES_SERVI, SV.CODIG_VINCU, IT.TIPO_EVENT desc, IT.CODIG_EVENT") >= 0;
            string vLinha, descrEvento, complete;

            string vlVincul = "";
            double vlTotVant = 0;
            double vlTotDesc = 0;

            double vlTotVantGer = 0;
            double vlTotDescGer = 0;

            double vlPro;

            DataTable tblResResGeral = null;

            DataTable tblResResUorc = new DataTable();
            DataTable tblResResSecao = new DataTable();

            DataTable tblResResMeds = new DataTable();
            DataTable tblResResGrupo = new DataTable();

            ResRes linResRes;
            Dependente objDep = new Dependente();
            Servidor objServ;

            int vlEmpresaSecao;
			int vlSecao = 0;
			string vlEmpre = "";

            int cntRegSecao = 0;
			int cntRegUorc = 0;
			int cntRegGeral = 0;

			// cntEventFunc is the number of rows of the current servant, counted before the
			// servant's lines print. Plus two, it is passed to report.ultLinha when no group break
			// happens.
			int cntEventFunc = 3;
			bool ehSubTitSetoDiferSecao = false;

            string vlEmpSetoSal = "";

			// The loop reads ST.DESCR_SETOR, so a query without a SETOR join gets the column and
			// the join inserted.
			if(sql.IndexOf("join SETOR ST") < 0)
			{
				if(!(sql.IndexOf("ST.DESCR_SETOR") > 0))
					sql = sql.Replace(" from ITENS_RESUMO IT", ", ST.DESCR_SETOR from ITENS_RESUMO IT");

				sql = sql.Replace("where", "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR where");			
			}

			DataRow[] vtdrsSERVIDOR;
			DataSet dsFolReg = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            DataRow linha;
            DataSet dsAux = null;

            if (!strXml.Equals(""))
            {
                dsAux = Funcoes.getDsXML(strXml);
                // Rows of the query result are adjusted against the servant list read from the
                // saved XML.
                forms.frmExibFuncFil.ajustTblTempor(dsFolReg.Tables[0], dsAux);
                if (dsAux != null)
                {
                    dsAux.Dispose();
                    dsAux = null;
                }
            }

            if (!arqDirec)
            {
                // Each cell is text followed by RPMCF, a width and L or R, ending in "|". These
                // widths sum to 79.
                report.LinTitDetal = new string[] {"FUNCIONARIORPMCF25-L|REFRPMCF12-R|VANTAGENSRPMCF14-R|DESCONTOSRPMCF14-R|LIQUIDORPMCF14-R|"};
                if (dsFolReg.Tables[0].Rows.Count > 0)
                    addSubTit(dsFolReg.Tables[0].Rows[0], ehOrdenFunc);
                report.titulo(true);
            }
			else
			{
				// In export mode, tblResResMeds becomes the output table with one row per event.
				// In print mode it collects the general summary through carrTblRes.
				tblResResMeds.Columns.Add("MATRICULA");
				tblResResMeds.Columns.Add("NOME");
				tblResResMeds.Columns.Add("ADMISSAO");
				tblResResMeds.Columns.Add("CPF");
				tblResResMeds.Columns.Add("PASEP");
				tblResResMeds.Columns.Add("FUNCAO");
				tblResResMeds.Columns.Add("SECRETARIA");
				tblResResMeds.Columns.Add("SETOR");
				tblResResMeds.Columns.Add("COD_EVENTO");
				tblResResMeds.Columns.Add("DESCR_EVENTO");
				tblResResMeds.Columns.Add("TIPO_EVENTO");
				tblResResMeds.Columns.Add("REF_EVENTO");
				tblResResMeds.Columns.Add("VALOR_EVENTO");

			}

            DataSet dsPrestSach = null;
            // If any row carries an event of type 57, the summary codes that contain such an event
            // are loaded. The loop then skips every row of those summaries, so the whole payslip
            // is left out.
            linha = utils.getLinhaTBL(dsFolReg.Tables[0], "EVVIN_TIPEV", "57");
            if (linha != null)
            {
                string sqlAux = "select RF.CODIG_RESUM " +
                        "from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                        " join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                        " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                        " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                        " join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR " +
                        " join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO " +
                        " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                        " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                        " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                        " where " + getWhere(sql) + " and TP.EVVIN_TIPEV = '57'";
                dsPrestSach = infoBD.ObjConexao.getDataSet(sqlAux, ref infoBD.Conn);
            }

            // Extra department lines are off by default: the IMPDPTFOL setting must be "1".
            bool ImpDepFol = utils.getCfgExtra("IMPDPTFOL", -1, "2").Equals("1");

			foreach(DataRow reg in dsFolReg.Tables[0].Rows)
			{
                linha = null;
                if(dsPrestSach != null)
                    linha = utils.getLinhaTBL(dsPrestSach.Tables[0], "CODIG_RESUM", reg["CODIG_RESUM"].ToString());

                if (linha == null)
                {
					// For cargo group "4", a suffix is added from PROFE_CDSD: "3" gives MC, "2"
					// gives SD, and any other value gives CD.
					if(reg["CODIG_RPMCG"].ToString().Equals("4"))
						if(reg["PROFE_CDSD"].ToString().Equals("3"))
							reg["DESCR_CARGO"] = reg["DESCR_CARGO"].ToString()+" - MC";
						else if(reg["PROFE_CDSD"].ToString().Equals("2"))
							reg["DESCR_CARGO"] = reg["DESCR_CARGO"].ToString()+" - SD";
						else
							reg["DESCR_CARGO"] = reg["DESCR_CARGO"].ToString()+" - CD";
					
					// Group keys set to "-1" never change from row to row, so no break happens on
					// them. Alphabetical order breaks on neither key, orders "1" and "4" break
					// only on the unit, and order "3" breaks only on the section.
					if(ehOrdenFunc)
					{
						reg["EMPRE_SERVI"] = "-1";
                        reg["SECAO_SERVI"] = "-1";
					}
					else if(report.OrdFechFol.Equals("1") || report.OrdFechFol.Equals("4"))
                        reg["SECAO_SERVI"] = "-1";
					else if(report.OrdFechFol.Equals("3"))
						reg["EMPRE_SERVI"] = "-1";

                    // The unit key includes the setor when OrdConfer is "4"; for example, unit 12
                    // and setor 5 give "12_5". Later, Replace("_", ...) turns this into "12 and
                    // RF.SETOR_SERVI = 5" inside the summary's where clause.
                    vlEmpSetoSal = reg["EMPRE_SERVI"].ToString();
                    if (report.OrdConfer.Equals("4"))
                        vlEmpSetoSal = vlEmpSetoSal + "_" + reg["SETOR_SERVI"].ToString();

					// Cancelling stops the loop. The summaries after the loop still print, but
					// visualiza is skipped.
					if(utils.cancParada(dsFolReg.Tables[0].Rows.Count, true))
					{
						cancel = true;
						break;
					}

					if(!arqDirec)
					{
                        ehSubTitSetoDiferSecao = false;

						if(!vlVincul.Equals(""))
						{
							vtdrsSERVIDOR = dsFolReg.Tables[0].Select("CODIG_VINCU = '"+reg["CODIG_VINCU"]+"'");
							cntEventFunc = vtdrsSERVIDOR.Length;
						}
						else
							cntEventFunc = 6;

						// A new servant starts here; the first row only prints the header. Later
						// changes first close the previous servant and handle any group break.
						if(vlVincul.Equals("") || vlVincul != reg["CODIG_VINCU"].ToString())
						{
							if(!vlVincul.Equals(""))
							{
								vlTotVantGer += vlTotVant;
								vlTotDescGer += vlTotDesc;

								fechFunc(ref vlTotVant, ref vlTotDesc);
                                cntRegSecao++;
                                cntRegUorc++;
								cntRegGeral++;

								// Saves the previous unit's description before addSubTit below
								// overwrites FDescSecret with the new row's group, so the unit
								// summary is labelled with the unit being closed.
								string descSecretFech = FDescSecret;

								// A change in either the section or the unit key closes the
								// section. The section summary's where clause uses the previous
								// group's keys, vlEmpre and vlSecao.
								if(!vlSecao.ToString().Equals(reg["SECAO_SERVI"].ToString()) || vlEmpSetoSal != vlEmpre)
								{
                                    if (fechResSecSet)
                                        impResumo(tblResResSecao, null, cntRegSecao, "DO SETOR", FDesSecao,
                                            true, strWhere+" and RF.EMPRE_SERVI = "+vlEmpre.Replace("_", " and RF.SETOR_SERVI = ")+" and RF.SECAO_SERVI = "+vlSecao, cpt13);

                                    tblResResSecao.Rows.Clear();
                                    cntRegSecao = 0;

                                    // When the unit is unchanged, only the section changed: the
                                    // header is restored and a new title is printed if the section
                                    // differs. ehSubTitSetoDiferSecao stops the new-page title
                                    // from printing twice.
                                    if (vlEmpre.Equals(vlEmpSetoSal))
                                    {
                                        report.LinTitDetal = new string[] { "FUNCIONARIORPMCF25-L|REFRPMCF12-R|VANTAGENSRPMCF14-R|DESCONTOSRPMCF14-R|LIQUIDORPMCF14-R|" };
                                        addSubTit(reg, ehOrdenFunc);

                                        if (!vlSecao.ToString().Equals(reg["SECAO_SERVI"].ToString()))
                                        {
                                            report.titulo(true);
                                            ehSubTitSetoDiferSecao = true;
                                        }
                                    }

                                    if (!fechResSecSet)
                                        addSubTit(reg, ehOrdenFunc);

                                    if (!ehSubTitSetoDiferSecao && !vlSecao.ToString().Equals(reg["SECAO_SERVI"].ToString()) && !fechResSecSet)
                                    {
                                        report.titulo(true);
                                        ehSubTitSetoDiferSecao = true;
                                    }
								}
								else
									report.ultLinha(cntEventFunc+2);

								// On a unit change, the unit summary is printed and its ResRes is
								// accumulated into tblResResGrupo for the final general summary.
								// The unit counters are then reset.
								if(!vlEmpre.Equals(vlEmpSetoSal))
								{
									report.LinTitulo[2] = "UN. ORCAMENTARIA: "+descSecretFech;
                                    
									linResRes = impResumo(tblResResUorc, null, cntRegUorc, "DA UN. ORCAMENTARIA", descSecretFech,
                                        fechResSecSet, strWhere+" and RF.EMPRE_SERVI = "+vlEmpre.Replace("_", " and RF.SETOR_SERVI = "), cpt13);
									carrTblResRes(ref tblResResGrupo, linResRes);
									
									tblResResUorc.Rows.Clear();
									cntRegUorc = 0;

									report.LinTitDetal = new string[] { "FUNCIONARIORPMCF8-L|REFRPMCF9-R|VANTAGENSRPMCF14-R|DESCONTOSRPMCF14-R|LIQUIDORPMCF14-R|" };
									addSubTit(reg, ehOrdenFunc);

									if(novPagMudSecr && !ehSubTitSetoDiferSecao)
										report.titulo(true);
								}
							}

							// CODIG_SERVI is parsed into vlEmpresaSecao, which stays 0 if the
							// parse fails. The IRRF dependent count comes from QTDDP_IRRF when
							// that field is filled, otherwise from Dependente.getQtDep.
							int.TryParse(reg["CODIG_SERVI"].ToString(), out vlEmpresaSecao);
                            int dep = 0;
                            if (!reg["QTDDP_IRRF"].ToString().Equals(""))
                                dep = Funcoes.StrToInt(reg["QTDDP_IRRF"].ToString());
                            else
                                dep = objDep.getQtDep(null, compet, vlEmpresaSecao).DepIRRF;

                            vLinha = reg["CODIG_VINCU"]+"RPMCF10-L|"+
                                reg["NOMES_SERVI"]+"RPMCF35-L|"+
                                reg["DESCR_CARGO"]+"RPMCF24-L|"+
                                "Dp IRRF:"+Funcao.inserCarac(Align.left, dep.ToString(), 2, '0')+"RPMCF10-R|";
							report.linhNormal(vLinha, "ID_BOLD");

                            // The setor line is printed for three fixed CNPJs or when IMPDPTFOL is
                            // enabled. The setor name is loaded through a Setor object keyed by
                            // SETOR_SERVI.
                            if (Empresa.CnpjPrinc.Equals("04873592000107") || Empresa.CnpjPrinc.Equals("05105283000150") || Empresa.CnpjPrinc.Equals("05421300000168") || ImpDepFol)
                            {
                                Setor objSet = new Setor();
                                objSet.Chave.Value = reg["SETOR_SERVI"].ToString();
                                objSet.setVlrObjChave();
						
                                vLinha = "Setor/Departamento: "+reg["DESCR_SECAO"].ToString()+"RPMCF60-L|"+objSet.Nome.Value.ToString()+"RPMCF19-R|";
                                objSet = null;
						
                                report.linhNormal(vLinha, "");
                            }

							vLinha = "Sit.Func.: "+reg["DESCR_SETOR"]+"RPMCF27-L|UO: "+reg["DESCR_SECRE"]+"RPMCF52-L|"; 
							report.linhNormal(vLinha, "");

							if(!reg["DTADM_SERVI"].ToString().Trim().Equals(""))
								vLinha = "Admissao: "+Funcoes.StrToDate(reg["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy")+"RPMCF27-L|";
							else
								vLinha = "AdmissaoRPMCF27-L|";

                            // The admission cell takes 27 columns; the rest of the line is either
                            // CPF and PASEP (27 + 25) or one blank 52-column cell.
                            if(ImpCPFPsp == true)
                            	vLinha = vLinha+"CPF: "+Funcao.FmtCNPJ_CPF(reg["CPF_SERVI"].ToString())+"RPMCF27-L|PASEP: "+
                                	Funcao.FmtPasep(reg["PASEP_SERVI"].ToString())+"RPMCF25-R|";
                            else
                            	vLinha += " RPMCF52-L|";    

                            report.linhNormal(vLinha, "");

                            if (ImprIdenti)
                            {
                                objServ = new Servidor();
                                objServ = objServ.getServidor(reg["CODIG_VINCU"].ToString());
                                vLinha = "RG: " + objServ.Rg_nr.Value + "     Orgao emissor: " + objServ.Rg_orgao.Value + "     Data da emissão: " + objServ.Rg_data.Value + "RPMCF79-L|";
                                report.linhNormal(vLinha, "");
                                objServ = null;
                            }
							// Mostrar Nivel/Progressao no recibo de pagamento
							if(Empresa.CnpjPrinc.Equals("05105127000199"))
							{
								ServiVincul objSV = new ServiVincul();
								objSV.CodVincul.Value = reg["CODIG_VINCU"].ToString();
								objSV.setVlrObjChave();

								Cargo objCarg = new Cargo();
								double qtdVantFx = 0;
								objCarg.getQtdProg(objSV, compet, out qtdVantFx);

								vLinha = "Nível/Progressão: "+
									objCarg.getNivServ(reg["CODIG_VINCU"].ToString(), false, compet)+"/"+
									objCarg.ProgExib+"RPMCF79-L|";

								report.linhNormal(vLinha, "");

								objCarg = null;
								objSV = null;
							}
						}

						descrEvento = reg["DESCR_TIPEV"].ToString();
						complete = getRefer(reg, compet, ref descrEvento);

						vLinha = reg["CODIG_EVENT"].ToString().PadLeft(3, '0')+" "+
							descrEvento+"RPMCF28-L|"+
							complete+"RPMCF9-R|";

						vlPro = 0.0;

						double.TryParse(reg["VALOR_EVENT"].ToString(), out vlPro);

						// Events of type "V" fill the advantages column; every other type fills
						// the deductions column. Each amount is also added to the servant totals.
						if(reg["TIPO_EVENT"].ToString().Equals("V"))
						{
							vLinha = vLinha+string.Format("{0:N2}", vlPro)+"RPMCF14-R|";
							vLinha = vLinha+" RPMCF14-R|";
							vlTotVant += vlPro;
						}
						else
						{
							vLinha = vLinha+" RPMCF14-R|";
							vLinha = vLinha+string.Format("{0:N2}", vlPro)+"RPMCF14-R|";
							vlTotDesc += vlPro;
						}

                        // Order "1" keeps no section table, because its section key is always
                        // "-1".
                        if (!report.OrdFechFol.Equals("1"))
						    carrTblRes(ref tblResResSecao, ref tblResResGeral, reg, compet);

                        carrTblRes(ref tblResResUorc, ref tblResResGeral, reg, compet);
						carrTblRes(ref tblResResMeds, ref tblResResGeral, reg, compet);

						report.linhNormal(vLinha, "");

						// The current keys are stored for the next row's break checks. addSubTit
						// is called again so the headings follow this row.
						vlVincul = reg["CODIG_VINCU"].ToString();

						int.TryParse(reg["SECAO_SERVI"].ToString(), out vlSecao);
                        if (report.OrdConfer.Equals("4"))
                            vlEmpre = reg["EMPRE_SERVI"].ToString() + "_" + reg["SETOR_SERVI"].ToString();
                        else
                            vlEmpre = reg["EMPRE_SERVI"].ToString();
                        
						addSubTit(reg, ehOrdenFunc);
					}
					else
					{
						vlPro = 0.0;

						double.TryParse(reg["VALOR_EVENT"].ToString(), out vlPro);

						DataRow novLinha = tblResResMeds.NewRow();
						novLinha["MATRICULA"] = reg["CODIG_VINCU"].ToString();
						novLinha["NOME"] = reg["NOMES_SERVI"].ToString();
						novLinha["ADMISSAO"] = reg["DTADM_SERVI"].ToString().Trim().Equals("") ? "" : Funcoes.StrToDate(reg["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy");
						novLinha["CPF"] = Funcao.FmtCNPJ_CPF(reg["CPF_SERVI"].ToString());
						novLinha["PASEP"] = Funcao.FmtPasep(reg["PASEP_SERVI"].ToString());
						novLinha["FUNCAO"] = reg["DESCR_CARGO"].ToString();
						novLinha["SECRETARIA"] = reg["DESCR_SECRE"].ToString();
						novLinha["SETOR"] = reg["DESCR_SECAO"].ToString();
						novLinha["COD_EVENTO"] = reg["CODIG_EVENT"].ToString();
						descrEvento = reg["DESCR_TIPEV"].ToString();
						complete = getRefer(reg, compet, ref descrEvento);
						novLinha["DESCR_EVENTO"] = descrEvento;
						novLinha["TIPO_EVENTO"] = reg["TIPO_EVENT"].ToString();
						novLinha["REF_EVENTO"] = complete;
						novLinha["VALOR_EVENTO"] = string.Format("{0:N2}", vlPro);
						tblResResMeds.Rows.Add(novLinha);
					}
				}
			}

			// Closes the last servant and prints the last section and unit summaries. The closing
			// steps run here because breaks are only detected when the next row starts. The
			// counters are also incremented once here, even when the query returned no rows.
			if(!arqDirec)
			{
				vlTotVantGer += vlTotVant;
				vlTotDescGer += vlTotDesc;

				fechFunc(ref vlTotVant, ref vlTotDesc);

				report.finalPag();

                cntRegSecao++;
                cntRegUorc++;
				cntRegGeral++;

				if(fechResSecSet && !report.OrdFechFol.Equals("1"))
                    impResumo(tblResResSecao, null, cntRegSecao, "DO SETOR", FDesSecao,
                        true, strWhere + " and RF.EMPRE_SERVI = " + vlEmpre.Replace("_", " and RF.SETOR_SERVI = ") + " and RF.SECAO_SERVI = " + vlSecao, cpt13);

                objDep = null;

                if (!report.OrdFechFol.Equals("3"))
				{
					report.LinTitulo[2] = "UN. ORCAMENTARIA: "+FDescSecret;
					linResRes = impResumo(tblResResUorc, null, cntRegUorc, "DA UN. ORCAMENTARIA", FDescSecret, 
                        fechResSecSet, strWhere+" and RF.EMPRE_SERVI = "+vlEmpre.Replace("_", " and RF.SETOR_SERVI = "), cpt13);

					carrTblResRes(ref tblResResGrupo, linResRes);
				}

				// The general summary title depends on section closing being on and EhPerson being
				// off.
				if(fechResSecSet && !EhPerson)
					report.LinTitulo[2] = "TOTAL GERAL DA UNIDADE ORCAMENTARIA";
				else
					report.LinTitulo[2] = "TOTAL DO FILTRO";

                // Without section closing, the accumulated unit results are not passed to the
                // general summary.
                if (!fechResSecSet)
                    tblResResGrupo = null;

                impResumo(tblResResMeds, tblResResGrupo, cntRegGeral, "DO RELATORIO", "GERAL", true, strWhere, cpt13);
				
				utils.finalParada();
				report.finalPag();
                report.Nome = "fopag";

				if(!cancel)
					report.visualiza();
			}
			else
			{
				utils.finalParada();

				if(!cancel)
				{
					string nomerArq = Funcao.RemoveAcento(report.LinTitulo[0])+".xls";
                    nomerArq = nomerArq.Replace(" ", "_");
                    nomerArq = nomerArq.Replace("/", "_");
                    nomerArq = nomerArq.Replace("-", "");
                    utils.getHTMLTbl(tblResResMeds, nomerArq);
                    tblResResMeds.Dispose();
                    tblResResMeds = null;

                    utils.abreArquiv(nomerArq);
                }
			}

            if (dsPrestSach != null)
                dsPrestSach.Dispose();
            dsPrestSach = null;
		}

		/// <summary>
		/// Accumulates a keyed count into tbl. QTDEVTCONF counts calls per CHAVE, while QTDFUNC,
		/// TOT_REF and VALOR are summed. As in carrTblResRes, the values are kept as strings and
		/// parsed back on each update.
		/// </summary>
		private void carrTblContExt(ref DataTable tbl, int chavContExt, string descrContExt, int qtdFunc, double refer, double valor)
		{
			if(tbl.Columns.Count == 0)
			{
				tbl.Columns.Add("CHAVE");
				tbl.Columns.Add("DESCRICAO");
				tbl.Columns.Add("QTDEVTCONF");
                tbl.Columns.Add("QTDFUNC");
                tbl.Columns.Add("TOT_REF");
				tbl.Columns.Add("VALOR");
			}

			// The row is found by the key's text, so 7 and "7" share one row. The description of a
			// new row is kept when later calls bring a different one.
			DataRow linha = utils.getLinhaTBL(tbl, "CHAVE", chavContExt.ToString());
			if(linha != null)
			{
				linha["QTDEVTCONF"] = Funcoes.StrToIntDef(linha["QTDEVTCONF"].ToString(), 0)+1;
                linha["QTDFUNC"] = Funcoes.StrToIntDef(linha["QTDFUNC"].ToString(), 0) + qtdFunc;
                linha["TOT_REF"] = Funcoes.StrToCurrDef(linha["TOT_REF"].ToString(), 0)+refer;
				linha["VALOR"] = Funcoes.StrToCurrDef(linha["VALOR"].ToString(), 0)+valor;
			}
			else
			{
				linha = tbl.NewRow();
				linha["CHAVE"] = chavContExt.ToString();
				linha["DESCRICAO"] = descrContExt;
				linha["QTDEVTCONF"] = "1";
                linha["QTDFUNC"] = qtdFunc.ToString();
                linha["TOT_REF"] = refer.ToString();
                linha["VALOR"] = valor.ToString();
                tbl.Rows.Add(linha);
			}

			linha = null;
        }
		#endregion

	}
}
