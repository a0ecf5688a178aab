/*
 * Menu handlers on the main form for payroll-side tools: the SEFIP comparison, a list of employees
 * with a missing or invalid PIS/PASEP, the fee receipt built from web boleto and NF data, Excel
 * exports of yearly figures, TCM/TCU files, margin screens, HTML pages that frame the online
 * portal, and removal of published data from the web server. Most handlers follow one pattern: ask
 * for a competência or year with inputQuery, validate it, run a query or open a modal form, then
 * dispose what they created. setVlrVar, getVlrVar, iniciaTblVar and remVlrVar wrap ServiVincul
 * helpers around the form's tblComVar table, which serves as a shared name/value store for other
 * screens. Handlers tied to institution selection clear INSTI_COD and INSTI_SELEC after their
 * dialog closes, and the TCM/TCU entries first check FBloqFech.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;

namespace Folha {
    public partial class frmPrincipal : System.Windows.Forms.Form {
        /// <summary>
        /// Shows the prerequisites warning before the comparison form opens, because the comparison
        /// runs on this machine against a SEFIP run that must already exist there.
        /// </summary>
        private void comparaçãoEntreFolhaEProgramaSefipToolStripMenuItem_Click(object sender, System.EventArgs e) {
            MessageBox.Show("Para a correta utilização desse assistente, alguns tópicos deverão ser seguidos:\n1-Deverá ser gerada a Sefip na Folha e Executada ou Simulada no Programa SEFIP da Caixa;\n2-O computador que fará a comparação, deverá ser o mesmo que possui o Programa SEFIP que fez a validação.", "ATENÇÃO!!!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            forms.frmCompSefip comp = new global::Folha.forms.frmCompSefip("1", null, null);
            comp.ShowDialog();
            comp.Dispose();

            // Clears the institution chosen inside the dialog from the shared variable table, so
            // later screens reading these names through getVlrVar do not inherit that choice.
            classes.infoBD.frmPrin.remVlrVar("INSTI_COD");
            classes.infoBD.frmPrin.remVlrVar("INSTI_SELEC");
        }

        /// <summary>
        /// Lists employees whose PASEP_SERVI is blank or fails PisOK. Option 1 lists every such
        /// employee. Option 2 lists only those who have payroll movement in a folha dated from the
        /// chosen competência onward.
        /// </summary>
        private void listarTodosOsCadastrosComNITToolStripMenuItem_Click(object sender, System.EventArgs e) {
            forms.frmOpcoes opc = new forms.frmOpcoes();
            opc.rbOpcao_1.Text = "Informar todos os servidores";
            opc.rbOpcao_2.Text = "Informar apenas os com mov. a partir de uma competência";
            string comp = "";

            Componentes.SYRELIN.Bases.ExecBanco Exec = new Componentes.SYRELIN.Bases.ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            // The reference date comes from the database through Funcao.getData, not from the
            // local clock; its year seeds the default competência as January, e.g. year Y gives
            // "01/Y".
            DateTime hoje = Componentes.SYRELIN.Bases.Funcao.getData(Exec);
            if (opc.ShowDialog() != DialogResult.OK) return;
            if (opc.rbOpcao_2.Checked) {
                comp = "01/" + hoje.ToString("yyyy");
                comp = classes.utils.inputQuery("Informe a competência inicial:", comp, false);
                // The user types MM/yyyy, so "01/" is prefixed to make a full day date for
                // valData; bad input ends the handler. With option 1, comp stays empty, which
                // later turns off the per-row movement query.
                if (!Componentes.SYRELIN.Bases.Funcao.valData("01/" + comp)) return;
            }
            opc.Dispose();
            // Opens the wait indicator that cancParada advances on each row and finalParada closes
            // at the end.
            classes.utils.inicParada("Aguarde, verificando os cadastros...");


            // Returns one row per employee link (SERVI_VINCU), so an employee with several links
            // appears once per admission/dismissal pair. Rows whose FUNCA_SERVI is '999999' are
            // excluded.
            string sql = "select S.CODIG_SERVI, S.CPF_SERVI, S.PASEP_SERVI, S.NOMES_SERVI, SV.DTADM_SERVI, SV.DTDEM_SERVI from SERVIDOR S join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where SV.FUNCA_SERVI <> '999999' order by S.NOMES_SERVI, SV.DTDEM_SERVI";
            DataSet tbl = classes.infoBD.ObjConexao.getDataSet(sql, ref classes.infoBD.Conn);
            DataSet tbl2;
            DataTable Tabela = new DataTable();
            Tabela.Columns.Add("CPF");
            Tabela.Columns.Add("NIT");
            Tabela.Columns.Add("NOME");
            Tabela.Columns.Add("ADMISSAO");
            Tabela.Columns.Add("DEMISSAO");
            Tabela.Columns.Add("OBS");
            foreach (DataRow DR in tbl.Tables[0].Rows) {
                // The return value of cancParada is ignored here, so the loop always visits every
                // row.
                classes.utils.cancParada(tbl.Tables[0].Rows.Count, false);
                // Only blank or PisOK-rejected numbers become report rows; all others are skipped
                // without further work.
                if ((DR["PASEP_SERVI"].ToString().Trim().Equals("")) || (!Componentes.SYRELIN.Bases.Funcao.PisOK(DR["PASEP_SERVI"].ToString()))) {
                    DataRow DN = Tabela.NewRow();
                    DN["CPF"] = Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(DR["CPF_SERVI"].ToString());
                    // The NIT column is formatted only when the value has digits; otherwise the
                    // cell stays null.
                    if (!Componentes.SYRELIN.Bases.Funcao.soNumero(DR["PASEP_SERVI"].ToString()).Equals(""))
                        DN["NIT"] = Componentes.SYRELIN.Bases.Funcao.FmtPasep(DR["PASEP_SERVI"].ToString());
                    DN["ADMISSAO"] = comum.Funcoes.StrToDate(DR["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy");
                    if (!DR["DTDEM_SERVI"].ToString().Trim().Equals(""))
                        DN["DEMISSAO"] = comum.Funcoes.StrToDate(DR["DTDEM_SERVI"].ToString()).ToString("dd/MM/yyyy");
                    DN["NOME"] = DR["NOMES_SERVI"].ToString();
                    // OBS is filled only when ehNIT rejects the raw value, so some listed rows
                    // carry no observation.
                    if (!Componentes.SYRELIN.Bases.Funcao.ehNIT(DR["PASEP_SERVI"].ToString()))
                        DN["OBS"] = "PIS/PASEP Invalido";

                    // The name reads backwards: mostra == true means the row is dropped. It turns
                    // true when a competência was given and is reset to false only when payroll
                    // movement is found.
                    bool mostra = false;
                    if (!comp.Equals("")) {
                        mostra = true;
                        // Finds any payroll summary for this employee's links in a folha whose
                        // SUBTP_FOLHA is not '3' and dated on or after the first day of the chosen
                        // competência.
                        sql = "select RF.CODIG_VINCU from RESUMO_FOLHA RF join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                        "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                        "where F.SUBTP_FOLHA <> '3' and F.DATA_FOLHA >= '" + Exec.getFormDatSQL(comum.Funcoes.StrToDate("01/" + comp)) + "' and S.CODIG_SERVI = '" +
                            DR["CODIG_SERVI"].ToString() + "' group by RF.CODIG_VINCU";
                        tbl2 = classes.infoBD.ObjConexao.getDataSet(sql, ref classes.infoBD.Conn);
                        // A non-empty first link code proves movement exists, so the row is kept.
                        if (tbl2.Tables[0].Rows.Count > 0)
                            if (!tbl2.Tables[0].Rows[0][0].ToString().Equals(""))
                                mostra = false;
                        tbl2.Dispose();
                        tbl2 = null;
                    }
                    if (!mostra)
                        Tabela.Rows.Add(DN);
                }
            }
            tbl.Dispose();
            tbl = null;
            classes.utils.finalParada();
            // With no rows, only a message is shown and no report is built.
            if (Tabela.Rows.Count > 0)
                forms.frmCargo.exbRelFunc(Tabela, "Funcionários com NIT ou PASEP Inválido!!!");
            else
                MessageBox.Show("Não foi encontrado funcionário com NIT!!!", "RPM Soluções", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            Tabela.Dispose();
            Tabela = null;
        }

        private void boletosNFsToolStripMenuItem_Click(object sender, System.EventArgs e) {
            forms.frmAddCpt.impRelBolet(classes.Empresa.Cnpj);
        }

        /// <summary>
        /// Fee receipt: finds the paid boleto for a competência on the web base, optionally takes
        /// the number and value of the NF covering that month, fills a one-row header table and
        /// renders it as a PDF through ReciboPDF.
        /// </summary>
        private void reciboDePagamentoToolStripMenuItem_Click(object sender, EventArgs e) {
            // Defaults to the previous month in MM/yyyy form; the value is still validated as a
            // day-one date below.
            string comp = DateTime.Now.AddMonths(-1).ToString("MM/yyyy");
            comp = classes.utils.inputQuery("Informe a competência:", comp, false);
            if (!Componentes.SYRELIN.Bases.Funcao.valData("01/" + comp)) return;

            // COMPE_BOLET is compared with the encrypted form of the "MM/yyyy" text, so the
            // competência must match exactly as typed.
            string sql = "select B.DTPGT_BOLET, B.VLRPG_BOLET from BOLETO B where B.CNPJ_BOLET = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(classes.Empresa.CnpjPrinc) + "' and B.COMPE_BOLET = '" + Componentes.SYRELIN.Bases.Funcao.getEncript(comp) + "'";
            DataSet ds = classes.utils.getDSWEB(sql, "AGUARDE, buscando boleto na WEB...");
            // When no boleto row exists, the handler ends with no message.
            if (ds.Tables[0].Rows.Count > 0) {
                string data = ds.Tables[0].Rows[0]["DTPGT_BOLET"].ToString();
                string vlrBrut = ds.Tables[0].Rows[0]["VLRPG_BOLET"].ToString();
                ds.Dispose();
                ds = null;
                // A boleto with an empty payment date counts as unpaid and stops the receipt.
                if (data.Equals("")) {
                    Funcao.msgErroSimpl("Não foi encontrado boleto pago nessa competência!!!");
                    return;
                }

                string numNF = "";
                // In the NF table the CNPJ is stored encrypted. The NF applies when the first day
                // of the competência falls between DATA_INICI and DATA_FINAL; only the first
                // returned row is used.
                sql = "select NUMER_NOTA, VALOR_NOTA from NF where CNPJ_FAVOR = '" + Funcao.getEncript(Funcao.soNumero(classes.Empresa.CnpjPrinc)) + "' and '" + comum.Funcoes.StrToDate("01/" + comp).ToString("yyyy-MM-dd") + "' between DATA_INICI and DATA_FINAL";
                ds = classes.utils.getDSWEB(sql, "AGUARDE, buscando a NF na WEB...");
                if (ds.Tables[0].Rows.Count > 0) {
                    numNF = ds.Tables[0].Rows[0]["NUMER_NOTA"].ToString();
                    // When an NF is found, its value replaces the boleto's paid value as the gross
                    // amount.
                    vlrBrut = ds.Tables[0].Rows[0]["VALOR_NOTA"].ToString();
                    ds.Dispose();
                    ds = null;
                }

                //Cria o Cabeçalho do Relatório
                DataTable Cab = new DataTable();
                Cab.Columns.Add("TIT1");
                Cab.Columns.Add("TIT2");
                Cab.Columns.Add("TIT3");
                Cab.Columns.Add("BRUTO");
                Cab.Columns.Add("ISS");
                Cab.Columns.Add("PREVI");
                Cab.Columns.Add("IRRF");
                Cab.Columns.Add("OUTROS");
                Cab.Columns.Add("HISTORICO");
                Cab.Columns.Add("LOCAL_DATA");
                Cab.Columns.Add("DESCR_FAVOR");
                Cab.Columns.Add("CNPJ_FAVOR");
                Cab.Columns.Add("ENDER1_FAVOR");
                Cab.Columns.Add("ENDER2_FAVOR");
                Cab.Columns.Add("NUMER_RECIB");
                Cab.Columns.Add("FONE_FAVOR");

                DataRow CabrowI = Cab.NewRow();
                CabrowI["TIT1"] = classes.Empresa.Nome;
                CabrowI["TIT2"] = "CNPJ: " + Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(classes.Empresa.CnpjPrinc);
                // Natureza jurídica code "1031" gives the executive heading; any other code gives
                // the legislative one.
                if (classes.Empresa.NatJurid.Equals("1031"))
                    CabrowI["TIT3"] = "Poder Executivo Municipal";
                else
                    CabrowI["TIT3"] = "Poder Legislativo Municipal";
                CabrowI["BRUTO"] = vlrBrut;
                // All deductions go out as "0", so the receipt shows the gross value as the net.
                CabrowI["ISS"] = "0";
                CabrowI["PREVI"] = "0";
                CabrowI["IRRF"] = "0";
                CabrowI["OUTROS"] = "0";
                // The historical text carries the competência; the NF number is appended only when
                // one was found.
                CabrowI["HISTORICO"] = "referente à Locação e Manutenção do Software de Folha de Pagamento relativo ao mês: " + comp;
                if (!numNF.Trim().Equals(""))
                    CabrowI["HISTORICO"] = CabrowI["HISTORICO"].ToString() + ", conforme NF nº " + numNF;
                // Builds "city, state, day de month de year" from the boleto payment date. The
                // month name comes from the current culture.
                CabrowI["LOCAL_DATA"] = classes.Empresa.Cidade + ", " + classes.Empresa.Estado + ", " + comum.Funcoes.StrToDate(data).ToString("dd") + " de " + comum.Funcoes.StrToDate(data).ToString("MMMM") + " de " + comum.Funcoes.StrToDate(data).ToString("yyyy");

                // The issuer block is fixed text written straight into the header row.
                CabrowI["DESCR_FAVOR"] = "Empresa Exemplo - ME";
                CabrowI["CNPJ_FAVOR"] = "00.000.000/0001-00";
                CabrowI["ENDER1_FAVOR"] = "Rua Exemplo, 100 Bairro: Centro";
                CabrowI["ENDER2_FAVOR"] = "Cidade Exemplo/UF";
                CabrowI["NUMER_RECIB"] = numNF;
                CabrowI["FONE_FAVOR"] = "(00)0000-0000";


                Cab.Rows.Add(CabrowI);
                comum.ReciboPDF rec = new comum.ReciboPDF(Cab, null, classes.Empresa.NatJurid, classes.Empresa.Cnpj, "2");
                Cab.Dispose();
                rec.LogoEsq = forms.frmEnvCtChqEmail.getImagLogo("LG_CTCHQ_ESQUE");
                rec.ImagAss = forms.frmEnvCtChqEmail.getImagLogo("ASSIN_RPM");

                Root.Reports.Report RelatorioN = rec.getRecibPDF();

                // The PDF is always written to Recibo.pdf in the application folder, replacing the
                // previous receipt.
                string sNomeArq = Application.StartupPath + "\\Recibo.pdf";

                classes.RPMReport Visualizar = new classes.RPMReport("", false);
                RelatorioN.Save(sNomeArq);
                Visualizar.visualiza(sNomeArq);
                Visualizar = null;
                // The logo and signature images are disposed only after the PDF has been saved and
                // handed to the viewer.
                if (rec.LogoEsq != null)
                    rec.LogoEsq.Dispose();
                if (rec.ImagAss != null)
                    rec.ImagAss.Dispose();
                rec = null;
                RelatorioN = null;

            }
        }

        private void menCat_Click(object sender, System.EventArgs e) {
            forms.frmListCat frmcat = new forms.frmListCat("");
            frmcat.ShowDialog();
            frmcat.Dispose();
        }
        /// <summary>
        /// Exports the financial columns of a year to Excel. StrToIntDef returns 0 for non-numeric
        /// input, so anything that is not a positive number aborts.
        /// </summary>
        private void expExercExcel_Click(object sender, EventArgs e) {
            string exerc = classes.utils.inputQuery("Informe o Exercício:", DateTime.Now.Year.ToString(), false);
            if (comum.Funcoes.StrToIntDef(exerc.Trim(), 0) > 0) {
                SaveFileDialog svFile = new SaveFileDialog();
                svFile.FileName = "Financeiro" + exerc + ".xls";
                if (svFile.ShowDialog() == DialogResult.OK) {
                    classes.Relatorio rl = new classes.Relatorio();
                    DataTable tbl = rl.getFinanCol(comum.Funcoes.StrToIntDef(exerc.Trim(), 0));

                    // Builds a pipe-delimited list of every column name except the first, passed
                    // to getExcelTbl. For columns NOME,JAN,FEV the list is "|JAN|FEV|".
                    string FormHidd = "|";
                    for (int i = 1; i < tbl.Columns.Count; i++)
                        FormHidd = FormHidd + tbl.Columns[i].ColumnName + "|";
                    ModelPers.getExcelTbl(tbl, svFile.FileName, true, FormHidd, true, null);

                    tbl.Dispose();
                    tbl = null;
                    rl = null;

                    classes.utils.abreArquiv(svFile.FileName);
                }
                svFile.Dispose();
            }
        }

        /// <summary>
        /// Yearly summary by budget unit, exported to Excel after the advanced filter; the filter's
        /// SqlWher restricts the rows Relatorio returns.
        /// </summary>
        private void resAnuUOExcel_Click(object sender, EventArgs e) {
            string exerc = classes.utils.inputQuery("Informe o Exercício:", DateTime.Now.Year.ToString(), false);
            if (comum.Funcoes.StrToIntDef(exerc.Trim(), 0) > 0) {
                SaveFileDialog svFile = new SaveFileDialog();
                svFile.FileName = "ResAnualUnOrcamentaria" + exerc + ".xls";
                if (svFile.ShowDialog() == DialogResult.OK) {
                    forms.frmFilAvancado frmFilA = new forms.frmFilAvancado(classes.infoBD.frmPrin.AuxFiltAvanc, "2", null, false);
                    // Hides the active-only checkbox and removes the absence tab, so only the
                    // filters this report uses can be set.
                    frmFilA.ChBxApenAtiv.Visible = false;
                    frmFilA.tabControl1.TabPages.Remove(frmFilA.tabAfast);
                    if (frmFilA.ShowDialog() == DialogResult.OK) {
                        classes.Relatorio rl = new classes.Relatorio();
                        DataTable tbl = rl.getTblAnualVant_UO(comum.Funcoes.StrToIntDef(exerc.Trim(), 0), classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher);

                        string FormHidd = "|";
                        // Odd column indexes from 3 on (3, 5, 7, ...) go into the list, plus
                        // TOTAL. With eight columns this gives "|c3|c5|c7|TOTAL|".
                        for (int i = 3; i < tbl.Columns.Count; i++)
                            if (i % 2 != 0)
                                FormHidd = FormHidd + tbl.Columns[i].ColumnName + "|";
                        FormHidd = FormHidd + "TOTAL|";

                        // Sorting by DESCRICAO_UO applies to the view only, so ToTable is needed
                        // to pass the sorted rows to the exporter.
                        tbl.DefaultView.Sort = "DESCRICAO_UO";
                        ModelPers.getExcelTbl(tbl.DefaultView.ToTable(), svFile.FileName, true, FormHidd, true, null);

                        tbl.Dispose();
                        tbl = null;
                        rl = null;

                        classes.utils.abreArquiv(svFile.FileName);
                    }
                    frmFilA.Dispose();
                }
                svFile.Dispose();
            }
        }

        private void menArqTCU_Click(object sender, EventArgs e) {
            if (FBloqFech) {
                Funcao.msgErroSimpl("Sistema desconfigurado para esse procedimento! Favor entrar com contato com a MiriVan");
                return;
            }
            // An empty answer cancels; the competência text is otherwise passed on without checks.
            string comp = classes.utils.inputQuery("Informe a competência para o arquivo TCM/TCU:", DateTime.Now.ToString("MM/yyyy"), false);
            if (!comp.Equals("")) {
                forms.frmTcm.gerArqTCU(comp);
            }
        }

        /// <summary>
        /// tblComVar is passed by ref, so ServiVincul may replace the table instance itself.
        /// </summary>
        public void setVlrVar(string nomVar, string vlrVar) {
            ServiVincul.setVlrVar(ref tblComVar, nomVar, vlrVar);
        }

        public string getVlrVar(string nomVar) {
            return ServiVincul.getVlrVar(tblComVar, nomVar);
        }

        public void iniciaTblVar() {
            ServiVincul.iniciaTblVar(ref tblComVar);
        }

        public void remVlrVar(string nomVar) {
            ServiVincul.remVlrVar(ref tblComVar, nomVar);
        }

        private void TCM_Econtas_Click(object sender, EventArgs e) {
            if (FBloqFech) {
                Funcao.msgErroSimpl("Sistema desconfigurado para esse procedimento! Favor entrar com contato com a MiriVan");
                return;
            }
            forms.frmTcm frmTcm = new forms.frmTcm();
            frmTcm.ShowDialog();
            frmTcm.Dispose();
        }

        /// <summary>
        /// Static so it can be reached without a form instance. The first argument to
        /// gerPlanContrTCM is "1" for Excel or "2" for PDF; the flag selects folha competência
        /// (true) or admission date (false).
        /// </summary>
        public static void planContratTCM() {
            if (FBloqFech) {
                Funcao.msgErroSimpl("Sistema desconfigurado para esse procedimento! Favor entrar com contato com a MiriVan");
                return;
            }
            forms.frmOpcoes4 opc = new forms.frmOpcoes4();
            opc.rbOpcao_1.Text = "Gerar planilha em Excel por data de Admissão";
            opc.rbOpcao_2.Text = "Gerar planilha em Excel por Competência da Folha";
            opc.rbOpcao_3.Text = "Gerar documento em PDF por data de Admissão";
            opc.rbOpcao_4.Text = "Gerar documento em PDF por Competência da Folha";
            if (opc.ShowDialog() == DialogResult.OK) {
                classes.Relatorio rl = new classes.Relatorio();
                if (opc.rbOpcao_1.Checked)
                    rl.gerPlanContrTCM("1", false);
                else if (opc.rbOpcao_2.Checked)
                    rl.gerPlanContrTCM("1", true);
                else if (opc.rbOpcao_3.Checked)
                    rl.gerPlanContrTCM("2", false);
                else if (opc.rbOpcao_4.Checked)
                    rl.gerPlanContrTCM("2", true);
                rl = null;
            }
            opc.Dispose();
        }

        private void TCM_PlanContrat_Click(object sender, EventArgs e) {
            planContratTCM();
        }

        private void menConsPerson_Click(object sender, EventArgs e) {
            forms.frmGerInstPerson frmGerInst = new forms.frmGerInstPerson();
            frmGerInst.ShowDialog();
            frmGerInst.Dispose();
        }

        private void menMargMensal_Click(object sender, EventArgs e) {
            forms.frmMargem frmMarg = new forms.frmMargem("1", "", "");
            frmMarg.ShowDialog();
            frmMarg.Dispose();
        }

        private void menUserMargem_Click(object sender, EventArgs e) {
            forms.frmListUserSYRELINConsig frmUsRPM = new forms.frmListUserSYRELINConsig();
            frmUsRPM.ShowDialog();
            frmUsRPM.Dispose();
        }

        private void menConvMargem_Click(object sender, EventArgs e) {
            forms.frmMargem.sincrConven();
        }

        /// <summary>
        /// Runs the card-service processing: the last sync day is read from the DTSINC_ALGORL
        /// setting, and a second run on the same day needs confirmation before escServWC is called.
        /// </summary>
        private void menExcProcDiar_Click(object sender, EventArgs e) {
            if (!classes.Empresa.TemConvWC)
                Funcao.msgErroSimpl("Essa instituição tem o Convenio WEBCcard!!!");
            else {
                string sinc = classes.utils.getCfgExtra("DTSINC_ALGORL", -1, "");
                DateTime hoje = DateTime.Now;
                if (!sinc.Equals("")) {
                    // The stored day is compared as dd/MM/yyyy text with today's date, so only a
                    // same-day repeat triggers the question.
                    if (sinc.Equals(hoje.ToString("dd/MM/yyyy")))
                        if (MessageBox.Show("A Base Algorix já foi sincronizada hoje. Deseja fazer novamente?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                }
                bool arqLoc = false;
                string nomePC = System.Net.Dns.GetHostName();
                // When the host name contains a fixed text, the user is asked whether to keep the
                // local service files; a Yes sets arqLoc, which escServWC receives.
                if (nomePC.ToUpper().Contains("SILVANO"))
                    if (MessageBox.Show("Esse computador foi identificado como PC Pessoal do Silvano. Deseja manter os arquivos locais que estão no diretório de arqServico?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        arqLoc = true;

                classes.RelWebCard.escServWC(classes.Empresa.CnpjPrinc, false, true, arqLoc);
            }
        }

        private void menCargFilt_Click(object sender, EventArgs e) {
            forms.frmCargo.getUtilCargFunc();
        }

        /// <summary>
        /// Writes an HTML page that fills the window with an iframe pointing to a portal page. The
        /// server URL comes from getUrlServCtChq; everything after its last "/" is replaced by
        /// nomeAspx, so "a/b/svc" becomes "a/b/login.aspx".
        /// </summary>
        private void geraHtmlPS(string nomArqPadr, string titulo, string nomeAspx) {
            SaveFileDialog SaveFile = new SaveFileDialog();
            SaveFile.FileName = nomArqPadr;
            SaveFile.Filter = "Arquivos Html|*.html";
            if (SaveFile.ShowDialog() == DialogResult.OK) {
                string addr = classes.auxFolWeb.getUrlServCtChq(classes.Empresa.CnpjPrinc);
                if (!addr.Equals("")) {
                    int index = addr.LastIndexOf("/");
                    index = addr.LastIndexOf("/");
                    addr = addr.Remove(index + 1);
                    addr = addr + nomeAspx;
                }

                System.Text.StringBuilder escreve = new System.Text.StringBuilder();
                escreve.AppendLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
                escreve.AppendLine("<head runat=\"server\">");
                escreve.AppendLine("<title>" + titulo + "</title>");
                escreve.AppendLine("<style type=\"text/css\">");
                escreve.AppendLine("<!--");
                escreve.AppendLine("html{");
                escreve.AppendLine("overflow-y:hidden;");
                escreve.AppendLine("}");
                escreve.AppendLine("-->");
                escreve.AppendLine("</style>");
                escreve.AppendLine("</head>");
                escreve.AppendLine("<body scroll='no'>");
                // nomeAspx may already hold a query string (e.g. "transpmensal.aspx?TIPO=1"), so
                // idCNPJ is joined with "&" in that case and with "?" otherwise.
                if (addr.Contains("?"))
                    addr = addr + "&idCNPJ=" + classes.Empresa.CnpjPrinc;
                else
                    addr = addr + "?idCNPJ=" + classes.Empresa.CnpjPrinc;
                escreve.AppendLine("<iframe width='100%' height='100%' frameborder='0' marginheight='0' marginwidth='0' src='" + addr + "'>");
                escreve.AppendLine("<p>Your browser does not support iframes.</p>");
                escreve.AppendLine("</iframe>");
                escreve.AppendLine("</body>");
                escreve.AppendLine("</html>");

                // Encoding.Default writes in the system ANSI code page; the false argument
                // overwrites any existing file.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(SaveFile.FileName, false, System.Text.Encoding.Default);
                sw.WriteLine(escreve.ToString());
                sw.Close();
                sw.Dispose();
                sw = null;
                escreve = null;
            }
            SaveFile.Dispose();
        }
        private void PopHtmlCtChq_Click(object sender, EventArgs e) {
            geraHtmlPS("acessactchq", "Acesso ao Contra-cheque on-line", "login.aspx");
        }
        private void PopHtmlValCtChq_Click(object sender, EventArgs e) {
            geraHtmlPS("validactchq", "Validação do Contra-cheque on-line", "Valida.aspx");
        }
        private void PopHtmlPortTransp_Click(object sender, EventArgs e) {
            geraHtmlPS("transparenciarh", "Transparência Folha de Pagamento", "transparenciarh.aspx");
            // Each extra page calls geraHtmlPS again, so the user gets one save dialog per link.
            if (MessageBox.Show("Deseja gerar links separados para o portal da Transparencia?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                geraHtmlPS("det_servidor", "Relação com os funcionários", "transpmensal.aspx?TIPO=1");
                geraHtmlPS("det_cargo", "Relação por Cargos", "transpmensal.aspx?TIPO=2");
                geraHtmlPS("det_sitfunc", "Relação por Situação Funcional", "transpmensal.aspx?TIPO=3");
                geraHtmlPS("det_unorcam", "Relação por Unidade Orçamentária", "transpmensal.aspx?TIPO=4");
                geraHtmlPS("det_diaria", "Relação com as Diárias", "transpmensal.aspx?TIPO=5");
            }
        }

        private void menExcScriptWC_Click(object sender, EventArgs e) {
            CartaoWeb.execFtpAlgor(false);
        }

        private void popEnvLogCtChq_Click(object sender, EventArgs e) {
            forms.frmLogoCtChqPort frmLog = new forms.frmLogoCtChqPort();
            frmLog.ShowDialog();
            frmLog.Dispose();
        }

        /// <summary>
        /// The ref flag filled by getUrlServCtChq picks the removal path. When it is false, the
        /// latest Cédula C is deleted through DadFixoCedC. When it is true, the file
        /// "&lt;year&gt;\CedulaC.mdb" is deleted on the server through remArqWeb.
        /// </summary>
        private void popRemCedC_Click(object sender, EventArgs e) {
            bool ped = false;
            classes.auxFolWeb.getUrlServCtChq(classes.Empresa.CnpjPrinc, ref ped);
            if (!ped) {
                string wMsg = "";
                if (MessageBox.Show("Deseja mesmo excluir a última Cédula C disponível no Portal?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    classes.utils.inicParada("Agurade, removendo a Cédula C...");
                    // remCedCWeb reports success in its return value and any problem in wMsg; both
                    // are checked, so success and an error message can appear together.
                    bool apagouC = DadFixoCedC.remCedCWeb(null, classes.Empresa.CnpjPrinc, ref wMsg);
                    classes.utils.finalParada();
                    if (apagouC)
                        Funcao.msgInfoSimpl("Competência removida com sucesso!");
                    if (!wMsg.Equals(""))
                        Funcao.msgErroSimpl(wMsg);
                }
            }
            else {
                string ano = classes.utils.inputQuery("Informe o Ano Calendário da Cédula C a ser excluído:", DateTime.Now.AddYears(-1).ToString("yyyy"), false);
                if (!ano.Trim().Equals("")) {
                    string nomBD = ano + "\\CedulaC.mdb";
                    classes.auxFolWeb dadosW = new classes.auxFolWeb();
                    dadosW.UrlCtChq = classes.auxFolWeb.getUrlServCtChq(classes.Empresa.CnpjPrinc);
                    string retWeb = "";
                    dadosW.remArqWeb(new string[] { nomBD }, ref retWeb, true);

                    // A reply starting with "ID000" means success; its first five characters are
                    // stripped before the rest is shown.
                    if (retWeb.StartsWith("ID000"))
                        Funcao.msgInfoSimpl(retWeb.Remove(0, 5));
                    else
                        Funcao.msgErroSimpl(retWeb);

                    dadosW = null;
                }
            }
        }

        /// <summary>
        /// Deletes a transparency-portal month. One fixed principal CNPJ deletes straight from a
        /// MySQL contracheque table through a connection dialog. Other CNPJs go through
        /// remPortalMySQL or delete the month's files, depending on the getUrlServCtChq flag.
        /// </summary>
        private void popRemPorTrans_Click(object sender, EventArgs e) {
            string comp = classes.utils.inputQuery("Informe a Competência do Portal da Transparência a ser excluída:", DateTime.Now.ToString("MM/yyyy"), false);
            if (!comp.Trim().Equals("")) {
                if (classes.Empresa.CnpjPrinc.Equals("22980999000115")) {
                    forms.frmConectAux config = new forms.frmConectAux();
                    // Locks the database-type choice to MySQL and prefills the fields from the
                    // PorTrans_* extra settings.
                    config.gb_SGBD.Enabled = false;
                    config.rbBD_Mysql.Checked = true;
                    config.edtCamBD.Text = classes.utils.getCfgExtra("PorTrans_Serv", -1, "");
                    config.edtNomBD.Text = classes.utils.getCfgExtra("PorTrans_NomBD", -1, "");
                    config.edtUsuario.Text = classes.utils.getCfgExtra("PorTrans_NomBD", -1, "");
                    config.edtSenha.Text = classes.utils.getCfgExtra("PorTrans_Pass", -1, "");
                    if (config.ShowDialog() == DialogResult.OK) {
                        Componentes.SYRELIN.Bases.ExecBanco aux = new Componentes.SYRELIN.Bases.ExecBanco(config.ObjCnxAux, ref config.ConnAux);
                        // Single quotes are doubled so the competência text can sit inside the SQL
                        // literal.
                        if (aux.alterBD("delete from contracheque where competencia = '" + comp.Replace("'", "''") + "'"))
                            Funcao.msgInfoSimpl("Competencia excluida com sucesso!");
                        else
                            Funcao.msgErroSimpl("A competência não foi excluida!!!");
                        aux = null;
                    }
                    config.Dispose();
                }
                else {
                    // soNumero reduces "MM/yyyy" to "MMyyyy", the form the later Substring calls
                    // rely on.
                    comp = Funcao.soNumero(comp);
                    bool ped = false;
                    classes.auxFolWeb.getUrlServCtChq(classes.Empresa.CnpjPrinc, ref ped);
                    if (!ped) {
                        if (MessageBox.Show("Deseja mesmo excluir os dados do Portal do mês " + comp + "?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            classes.portTranspPDF.remPortalMySQL (comp);
                    }
                    else {
                        // Fewer than six digits cannot yield both month and year, so the handler
                        // stops here.
                        if (comp.Length < 6) {
                            Funcao.msgErroSimpl("Competência inválida! Informe no formato MM/AAAA.");
                            return;
                        }
                        // Paths are "year\month\porttransp.*": Substring(2, 4) takes the year and
                        // Substring(0, 2) the month.
                        string nomBDasmx = comp.Substring(2, 4) + "\\" + comp.Substring(0, 2) + "\\porttransp.pdf";
                        string nomBD = comp.Substring(2, 4) + "\\" + comp.Substring(0, 2) + "\\porttransp.mdb";
                        classes.auxFolWeb dadosW = new classes.auxFolWeb();
                        dadosW.UrlCtChq = classes.auxFolWeb.getUrlServCtChq(classes.Empresa.CnpjPrinc);
                        string retWeb = "";
                        // The .mdb is removed only after the pdf/xls/csv/txt removal succeeds; the
                        // message shown then reflects the .mdb call.
                        if (dadosW.remArqWeb(new string[] { nomBDasmx, nomBDasmx.Replace(".pdf", ".xls"), nomBDasmx.Replace(".pdf", ".csv"), nomBDasmx.Replace(".pdf", ".txt") }, ref retWeb, true)) {
                            dadosW.remArqWeb(new string[] { nomBD }, ref retWeb, true);
                            if (retWeb.StartsWith("ID000"))
                                Funcao.msgInfoSimpl(retWeb.Remove(0, 5));
                            else
                                Funcao.msgErroSimpl(retWeb);
                        }

                        dadosW = null;
                    }
                }
            }
        }
        private void popRemCtChq_Click(object sender, EventArgs e) {
            string retWeb = "";
            string comp = classes.utils.inputQuery("Informe a Competência do Contra-Cheque a ser excluída:", DateTime.Now.ToString("MM/yyyy"), false);
            if (!comp.Trim().Equals("")) {
                classes.auxFolWeb dadosW = new classes.auxFolWeb();
                dadosW.UrlCtChq = classes.auxFolWeb.getUrlServCtChq(classes.Empresa.CnpjPrinc);
                // remMesCtChq returns false with the server's text in retWeb; on success a fixed
                // confirmation is shown instead.
                if (!dadosW.remMesCtChq(comp, ref retWeb))
                    MessageBox.Show(retWeb, "RPM Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Competência removida com sucesso!!!", "RPM Soluções", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                dadosW = null;
            }
        }

        private void menImpEscolSiope_Click(object sender, System.EventArgs e) {
            EscSiope.importEscolas();
        }
    }
}
