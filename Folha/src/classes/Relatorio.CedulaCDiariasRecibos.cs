/*
 * Builds several payroll and per-diem outputs from the database through the shared connection
 * infoBD.ObjConexao and infoBD.Conn. relDiarPer sums PORTARIA records per servant over a period
 * into a printed summary. impCedCPDF takes a year, checks the fixed data for that year and
 * institution, and renders a PDF from a DIRF table. impCedulaC totals one servant's payroll events
 * for a year into categories: with a null table it fills an HTML template and shows it, and
 * otherwise it appends field/value rows to the caller's table. getCedCGrup relies on that table
 * mode to build a mail-merge spreadsheet with one row per servant. relRecPer groups receipt event
 * lines per link into gross, deductions and net, then prints them or exports them to Excel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using comum;
using Folha.forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using auxVB;

namespace Folha.classes
{
    public partial class Relatorio
    {
        /// <summary>
        /// Prints one line per servant name, with the total quantity and total value of PORTARIA
        /// records dated inside a chosen period, plus a grand total of the value column. When
        /// comFiltro is true, the advanced filter dialog can narrow the query before it is grouped.
        /// </summary>
        public void relDiarPer(bool comFiltro)
        {
            frmPortaria.ajustPort();
            // Data1 and Data2 become the inclusive bounds of the BETWEEN on DATAS_PORTA below.
            Periodo periodo = utils.getPeriod("Informe o período:", DateTime.MinValue, DateTime.MinValue);

            // This ExecBanco is used here only to format the two period dates for SQL.
            ExecBanco exeBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            // TOT_VALOR multiplies quantity by value per record before summing. For example,
            // records of 2 × 100,00 and 1 × 150,00 give TOT_QTDE 3 and TOT_VALOR 350,00. Records
            // with SITUA_PORTA '2' are left out. The query stops after the WHERE clause so that a
            // filter can still be appended.
            String sqlPesq = "select S.NOMES_SERVI, sum(P.QUANT_PORTA) as TOT_QTDE, sum(P.QUANT_PORTA*P.VALOR_PORTA) as TOT_VALOR " +
                             "from PORTARIA P join SERVI_VINCU SV on P.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                             "join UO_DIARIA UOP on P.SECRE_PORTA = UOP.CODIG_UO join SECRETARIA SEC on UOP.SECRE_UO = SEC.CODIG_SECRE " +
                             "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR " +
                             "where P.SITUA_PORTA <> '2' and P.DATAS_PORTA  between '" + exeBco.getFormDatSQL(periodo.Data1) + "' and '" + exeBco.getFormDatSQL(periodo.Data2) + "'";

            // Outside per-diem mode, the UO_DIARIA join is removed and the secretariat is joined
            // through the link's CODIG_EMPRE instead. Both Replace calls match the exact text
            // above, including the trailing space, so any edit to those join fragments must keep
            // the two strings identical. If they differ, nothing is replaced.
            if (!frmPrincipal.ehSofDiar()) sqlPesq = sqlPesq.Replace("join UO_DIARIA UOP on P.SECRE_PORTA = UOP.CODIG_UO ", "")
                                                    .Replace("join SECRETARIA SEC on UOP.SECRE_UO = SEC.CODIG_SECRE", "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE");

            if(comFiltro)
            {
                // The dialog writes its WHERE text into the shared infoBD.frmPrin.AuxFiltAvanc
                // object. That text is read back below, not from the dialog itself. The
                // active-only checkbox is hidden and the absence tab is removed before the dialog
                // is shown.
                frmFilAvancado frmTp1 = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "2", null, false);
                frmTp1.ChBxApenAtiv.Visible = false;
                frmTp1.tabControl1.TabPages.Remove(frmTp1.tabAfast);
                if (frmTp1.ShowDialog() == DialogResult.OK)
                {
                    // The clause is appended only when the dialog returns OK and the clause is not
                    // blank. On cancel, the report runs for the whole period.
                    if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals("")) sqlPesq += " and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim();
                }
                frmTp1.Dispose();
            }
            
            // The GROUP BY has to come after any appended filter, because the filter belongs to
            // the WHERE part.
            sqlPesq = sqlPesq + " group by S.NOMES_SERVI order by S.NOMES_SERVI";
            DataSet ds = infoBD.ObjConexao.getDataSet(sqlPesq, ref infoBD.Conn);

            // There are three output columns: name, quantity and currency value. The value
            // column's ColInic of 64 equals the 57 and 7 widths of the first two columns added
            // together.
            ColReport[] cr = new ColReport[3];

            cr[0] = new ColReport();
            cr[0].FieldName = "NOMES_SERVI";
            cr[0].Display = "NOME DO FAVORECIDO";
            cr[0].Tamanho = 57;
            cr[0].AlinAbrev = 'L';

            cr[1] = new ColReport();
            cr[1].FieldName = "TOT_QTDE";
            cr[1].Display = "QTDE";
            cr[1].Tamanho = 7;
            cr[1].AlinAbrev = 'R';

            cr[2] = new ColReport();
            cr[2].FieldName = "TOT_VALOR";
            cr[2].Display = "VALOR TOTAL";
            cr[2].Tamanho = 15;
            cr[2].AlinAbrev = 'R';
            cr[2].Currency = true;
            cr[2].ColInic = 64;

            RPMReport relat = new RPMReport("", false);
            relat.getText += new RPMReport.getTextEventHandler(setTextDiaFc);
            // The title has three lines: the heading, the period in dd/MM/yyyy-dd/MM/yyyy form,
            // and a blank line.
            relat.LinTitulo = new string[] {"RESUMO DAS DIARIAS", "Periodo: " + periodo.Data1.ToString("dd/MM/yyyy") + "-" + periodo.Data2.ToString("dd/MM/yyyy"), ""};
            relat.ContReg = true;
            // The fourth argument holds only the value column, so the quantity column is not
            // passed as a total column.
            relat.relBasico(ds.Tables[0], cr, null, new ColReport[1] { cr[2] }, "");
            exeBco = null;
            relat = null;
            cr = null;
            ds = null;
        }

        /// <summary>
        /// Asks for a year and generates the PDF only when the year parses to a positive number and
        /// the fixed data for that year and institution loads. If tblDirfPadr is null, the DIRF
        /// table is built here through frmDirf. Otherwise the caller's table is used and disposed
        /// when done. The PDF is written to CedulaC.pdf in the startup folder and then opened.
        /// </summary>
        public void impCedCPDF(String sqlWhere, DataTable tblDirfPadr)
        {
            // The suggested year is the one before the current year.
            String strExerc = utils.inputQuery("Informe o Exercício:", (DateTime.Now.Year - 1).ToString(), false);

            int exercCedC = 0;
            // If parsing fails, exercCedC stays 0, so blank or non-numeric input makes the method
            // return without any message.
            int.TryParse(strExerc, out exercCedC);

            if (exercCedC > 0)
            {
                int codigModelInsti = 0;
                // codigModelInsti is filled by ref and, together with the year, keys both the
                // DadFixoCedC lookup and the FIXO_CEDC query below.
                frmConfigura.setDadFixCedC(exercCedC, ref codigModelInsti);

                //Instância da tabela Dados Fixos da Cedula C
                DadFixoCedC dadFixCed = new DadFixoCedC();
                dadFixCed.AnoCalend.Value = exercCedC.ToString();
                dadFixCed.ChavInsti.Value = codigModelInsti.ToString();
                // Generation continues only when this key lookup returns true. The object is
                // discarded right away, and the same row is read again from FIXO_CEDC further
                // down.
                if (dadFixCed.setVlrObjChave())
                {
                    dadFixCed = null;
                    DataTable tblDirf = null;

                    if (tblDirfPadr == null)
                    {
                        tblDirf = new DataTable();
                        // tblDirf is passed by ref and filled by gerDirfNew. The user's Yes/No
                        // answer about receipt values becomes its boolean argument.
                        frmDirf frmTipo1 = new frmDirf(false, ref tblDirf, sqlWhere);
                        frmTipo1.edtExercicio.Value = exercCedC;
                        frmTipo1.gerDirfNew(MessageBox.Show("Deseja exibir valores lançados em Recibos?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                        frmTipo1.Dispose();
                    }
                    else tblDirf = tblDirfPadr;

                    // An empty table is disposed here even when the caller supplied it, so the
                    // caller must not reuse tblDirfPadr after this call.
                    if (tblDirf.Rows.Count < 1)
                    {
                        tblDirf.Dispose();
                        tblDirf = null;
                        MessageBox.Show("Nenhum lancamento foi encontrado!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // getTblParam binds @p0 and @p1 in argument order, to the year and then
                        // the institution code.
                        String sqlPesq = "select * from FIXO_CEDC where ANO_CALEN = @p0 and CODIG_INSTI = @p1";

                        //Monta dataset para gravar no próprio Objeto.
                        DataTable myData = utils.getTblParam(sqlPesq, exercCedC, codigModelInsti);

                        // Takes the FIXO_CEDC row of the year and institution checked above.
                        CedCPDF cedC = new CedCPDF(tblDirf, myData.Rows[0]);

                        //Carrega a Logomarca
                        MemoryStream formatoImg = infoBD.getMSModelo("BRASAO_BRASIL");
                        // Each image is assigned only when its stream is found. Otherwise Brasao
                        // or Assinat is left unset.
                        if (formatoImg != null) cedC.Brasao = formatoImg;

                        //Carrega a Assinatura
                        MemoryStream formatoAssin = infoBD.getMSFoto("ASSIN_CED_C");
                        if (formatoAssin != null) cedC.Assinat = formatoAssin;

                        // The institution's CNPJ and name come from the global Empresa values, not
                        // from FIXO_CEDC.
                        cedC.CnpjInsti = Empresa.Cnpj;
                        cedC.DescInsti = Empresa.Nome;

                        // tblDirf is disposed only after getCedCPDF has produced the report,
                        // because cedC was constructed over that table.
                        Root.Reports.Report rep = cedC.getCedCPDF();

                        tblDirf.Dispose();
                        tblDirf = null;

                        // The file name is fixed, so each run overwrites the previous PDF.
                        string arquPDF = Application.StartupPath + @"\CedulaC.pdf";
                        rep.Save(arquPDF);

                        RPMReport relPDF = new RPMReport("", false);
                        relPDF.TipImpr = '2';
                        // visualiza opens the file that was just saved.
                        relPDF.visualiza(arquPDF);

                        cedC = null;
                        rep = null;
                        relPDF = null;

                        myData.Dispose();
                        myData = null;

                        // The image streams are closed only after the report has been saved and
                        // shown.
                        if (formatoImg != null) 
                        {
                            formatoImg.Close();
                            formatoImg.Dispose();
                        }
                        if (formatoAssin != null)
                        {
                            formatoAssin.Close();
                            formatoAssin.Dispose();
                        }
                    }
                }
                else
                {
                    dadFixCed = null;
                    MessageBox.Show("Dados incompletos para a geração da Cédula C!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Totals one servant's payroll events for a year into categories, then adds the PORTARIA
        /// value total for the same year. With a null tblRetorn, it fills the COMPREND HTML
        /// template and shows it. With a table, it appends twelve CAMPO/VALOR rows for the caller
        /// to consume, as getCedCGrup does.
        /// </summary>
        public void impCedulaC(Servidor serv, String exercicio, ref DataTable tblRetorn)
        {
            String strExerc = exercicio;
            // A blank exercicio triggers a prompt whose default is the year before the date from
            // Funcao.getData. getCedCGrup always passes a year, so it never prompts per servant.
            if (strExerc.Trim().Equals("")) strExerc = utils.inputQuery("Informe o Exercício:", (Funcao.getData(serv.ExecBco).Year - 1).ToString(), false);

            // The payroll date range is built as 01/01 through 31/12 of the year, and
            // serv.Matricula filters RF.CODIG_VINCU. Grouping by link code, event type, IRRF flag
            // and payroll type yields one summed TOTAL per combination.
            String sqlPesq = "select TP.EVVIN_TIPEV, IT.TIPO_EVENT, TP.APLIC_IRRF, F.TIPO_FOLHA, sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT " +
                             "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                             "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.DATA_FOLHA between '" + serv.ExecBco.getFormDatSQL(Funcoes.StrToDate(("01/01/" + strExerc))) +
                             "' and '" + serv.ExecBco.getFormDatSQL(Funcoes.StrToDate(("31/12/" + strExerc))) + "' and RF.CODIG_VINCU = '" + 
                             serv.Matricula.Value.ToString() + "' group by TP.EVVIN_TIPEV, IT.TIPO_EVENT, TP.APLIC_IRRF, F.TIPO_FOLHA";

            DataSet dsRenda = infoBD.ObjConexao.getDataSet(sqlPesq, ref infoBD.Conn);

            double vlrAtu = 0.0;
            double dblRendim = 0.0;
            double dblINSS = 0.0;
            double dblIRRF = 0.0;
            double dblPensao = 0.0;
            double dblDoacao = 0.0;
            double dblFinanc = 0.0;
            double dblSeguro = 0.0;
            double dblPlanoSau = 0.0;
            double dblDecimo = 0.0;
            double dblOdontol = 0.0;

            foreach (DataRow row in dsRenda.Tables[0].Rows)
            {
                // If TOTAL does not parse, TryParse sets vlrAtu to 0, so that row adds nothing.
                double.TryParse(row["TOTAL"].ToString(), out vlrAtu);

                // For "V" rows, code 11 counts toward dblDecimo unless TIPO_FOLHA is "5". Other
                // "V" rows count as income only when APLIC_IRRF is "1", and the rest are ignored.
                // Rows that are not "V" are routed by EVVIN_TIPEV, and codes that match no branch
                // are dropped.
                if (row["TIPO_EVENT"].ToString().Equals("V"))
                {
                    if (row["EVVIN_TIPEV"].ToString().Equals("11") && !row["TIPO_FOLHA"].ToString().Equals("5")) dblDecimo += vlrAtu;
                    else if (row["APLIC_IRRF"].ToString().Equals("1")) dblRendim += vlrAtu;
                }
                else if (row["EVVIN_TIPEV"].ToString().Equals("6")) dblPensao += vlrAtu;
                else if (row["EVVIN_TIPEV"].ToString().Equals("8")) //INSS
                {
                    // Codes 8, 27, 10 and 50 on TIPO_FOLHA "3" are subtracted from dblDecimo
                    // instead of added to their own total. For example, 3.000,00 from code 11
                    // minus a code 8 row of 330,00 on type "3" leaves dblDecimo at 2.670,00.
                    if (!row["TIPO_FOLHA"].ToString().Equals("3")) dblINSS += vlrAtu;
                    else dblDecimo -= vlrAtu;
                }
                else if (row["EVVIN_TIPEV"].ToString().Equals("27"))//INSS Patronal
                {
                    if (!row["TIPO_FOLHA"].ToString().Equals("3")) dblINSS += vlrAtu;
                    else dblDecimo -= vlrAtu;
                }
                else if (row["EVVIN_TIPEV"].ToString().Equals("10")) //IRRF
                {
                    if (!row["TIPO_FOLHA"].ToString().Equals("3")) dblIRRF += vlrAtu;
                    else dblDecimo -= vlrAtu;
                }
                else if (row["EVVIN_TIPEV"].ToString().Equals("37")) dblDoacao += vlrAtu;
                else if (row["EVVIN_TIPEV"].ToString().Equals("38")) dblFinanc += vlrAtu;
                else if (row["EVVIN_TIPEV"].ToString().Equals("39")) dblSeguro += vlrAtu;
                else if (row["EVVIN_TIPEV"].ToString().Equals("40")) dblPlanoSau += vlrAtu;
                else if (row["EVVIN_TIPEV"].ToString().Equals("50")) //IRRF-Comp 
                {
                    if (!row["TIPO_FOLHA"].ToString().Equals("3")) dblIRRF += vlrAtu;
                    else dblDecimo -= vlrAtu;
                }
                else if (row["EVVIN_TIPEV"].ToString().Equals("59")) dblOdontol += vlrAtu;
            }

            String modelStr = "";

            // The template is the binary content of the Modelo named COMPREND, decoded with
            // Encoding.Default. If the lookup returns false, modelStr stays empty and the
            // placeholder replacements below have nothing to act on.
            Modelo model = new Modelo();
            model.Nome.Value = "COMPREND";
            if (model.setVlrObjChave()) modelStr = Encoding.Default.GetString(model.ModelDc.CodBinario);
            model = null;

            if (tblRetorn == null)
            {
                DateTime datAtu = Funcao.getData(serv.ExecBco);

                // The template goes through utils.getHtmlSubs with the link code before the fixed
                // placeholders are replaced.
                modelStr = utils.getHtmlSubs(serv.Matricula.Value.ToString(), modelStr, true);
                modelStr = modelStr.Replace("EXERC_ATUAL", strExerc);
                modelStr = modelStr.Replace("LOCAL_DATA", Empresa.Cidade + ", " + Funcao.getDatExtens(datAtu));

                // String.Replace changes every occurrence of each placeholder. The "n" format uses
                // the current culture, for example 1234.5 becomes 1.234,50 under pt-BR.
                modelStr = modelStr.Replace("TOTAL_REND", dblRendim.ToString("n"));
                modelStr = modelStr.Replace("TOTAL_INSS", dblINSS.ToString("n"));
                modelStr = modelStr.Replace("TOTAL_IRRF", dblIRRF.ToString("n"));
                modelStr = modelStr.Replace("TOTAL_PENSAO", dblPensao.ToString("n"));
                modelStr = modelStr.Replace("TOTAL_DOACAO", dblDoacao.ToString("n"));
                modelStr = modelStr.Replace("TOTAL_FINANC", dblFinanc.ToString("n"));
                modelStr = modelStr.Replace("TOTAL_SEGURO", dblSeguro.ToString("n"));
                modelStr = modelStr.Replace("TOTAL_PLANO", dblPlanoSau.ToString("n"));
                modelStr = modelStr.Replace("TOTAL_DECIMO", dblDecimo.ToString("n"));
            }
            else
            {
                // Columns are added only to an empty-schema table, so a table passed in again
                // would keep receiving rows. getCedCGrup avoids this by creating a fresh table for
                // each servant.
                if (tblRetorn.Columns.Count == 0)
                {
                    tblRetorn.Columns.Add("CAMPO");
                    tblRetorn.Columns.Add("VALOR");
                }

                // The order here is the column order in getCedCGrup, with TOTAL_DIARIAS appended
                // later as the twelfth row. The table names TOTAL_PLANO_SAUDE and
                // TOTAL_PLANO_ODONT differ from the HTML placeholder TOTAL_PLANO.
                DataRow dtRl = tblRetorn.NewRow();
                dtRl[0] = "EXERC_ATUAL"; dtRl[1] = strExerc;
                tblRetorn.Rows.Add(dtRl);
                dtRl = tblRetorn.NewRow();
                dtRl[0] = "TOTAL_REND"; dtRl[1] = dblRendim.ToString("n");
                tblRetorn.Rows.Add(dtRl);
                dtRl = tblRetorn.NewRow();
                dtRl[0] = "TOTAL_INSS"; dtRl[1] = dblINSS.ToString("n");
                tblRetorn.Rows.Add(dtRl);
                dtRl = tblRetorn.NewRow();
                dtRl[0] = "TOTAL_IRRF"; dtRl[1] = dblIRRF.ToString("n");
                tblRetorn.Rows.Add(dtRl);
                dtRl = tblRetorn.NewRow();
                dtRl[0] = "TOTAL_PENSAO"; dtRl[1] = dblPensao.ToString("n");
                tblRetorn.Rows.Add(dtRl);
                dtRl = tblRetorn.NewRow();
                dtRl[0] = "TOTAL_DOACAO"; dtRl[1] = dblDoacao.ToString("n");
                tblRetorn.Rows.Add(dtRl);
                dtRl = tblRetorn.NewRow();
                dtRl[0] = "TOTAL_FINANC"; dtRl[1] = dblFinanc.ToString("n");
                tblRetorn.Rows.Add(dtRl);
                dtRl = tblRetorn.NewRow();
                dtRl[0] = "TOTAL_SEGURO"; dtRl[1] = dblSeguro.ToString("n");
                tblRetorn.Rows.Add(dtRl);
                dtRl = tblRetorn.NewRow();
                dtRl[0] = "TOTAL_PLANO_SAUDE"; dtRl[1] = dblPlanoSau.ToString("n");
                tblRetorn.Rows.Add(dtRl);
                dtRl = tblRetorn.NewRow();
                dtRl[0] = "TOTAL_PLANO_ODONT"; dtRl[1] = dblOdontol.ToString("n");
                tblRetorn.Rows.Add(dtRl);
                dtRl = tblRetorn.NewRow();
                dtRl[0] = "TOTAL_DECIMO"; dtRl[1] = dblDecimo.ToString("n");
                tblRetorn.Rows.Add(dtRl);
            }

            dsRenda.Dispose();
            dsRenda = null;

            //Pega as informações das Diárias
            sqlPesq = "select sum(P.QUANT_PORTA*P.VALOR_PORTA) as TOT_VALOR from PORTARIA P where P.SITUA_PORTA <> '2' and P.DATAS_PORTA  " +
                      "between '" + serv.ExecBco.getFormDatSQL(Funcoes.StrToDate(("01/01/" + strExerc))) + "' and '" + serv.ExecBco.getFormDatSQL(Funcoes.StrToDate(("31/12/" + strExerc))) + 
                      "' and P.CODIG_VINCU = '" + serv.Matricula.Value.ToString() + "'";

            // dblTot stays 0 unless the sum below parses.
            double dblTot = 0;
            
            dsRenda = infoBD.ObjConexao.getDataSet(sqlPesq, ref infoBD.Conn);

            // A SUM over no matching rows returns one row holding DBNull, whose ToString is empty.
            // That case is skipped, and dblTot stays 0.
            if (dsRenda.Tables[0].Rows.Count > 0)
                if (!dsRenda.Tables[0].Rows[0][0].ToString().Equals("")) double.TryParse(dsRenda.Tables[0].Rows[0][0].ToString(), out dblTot);

            dsRenda.Dispose();
            dsRenda = null;

            if (tblRetorn == null)
            {
                // TOTAL_DIARIAS can only be replaced here, after the second query, unlike the
                // other placeholders.
                modelStr = modelStr.Replace("TOTAL_DIARIAS", dblTot.ToString("n"));

                String arquivo = Application.StartupPath + @"\comprend.html";
                // infoBD.zerConfIE runs only when comprend.html does not yet exist in the startup
                // folder.
                if(!File.Exists(arquivo)) infoBD.zerConfIE();

                // The file is overwritten, not appended, and written with the same
                // Encoding.Default used to decode the template.
                StreamWriter sw = new StreamWriter(arquivo, false, Encoding.Default);
                sw.WriteLine(modelStr);
                sw.Close();

                // The viewer is modal, so the method returns only after the user closes it.
                frmVisuaHtml frmTipo2 = new frmVisuaHtml(arquivo, false, "COMPREND");
                frmTipo2.ShowDialog();
                frmTipo2.Dispose();
            }
            else
            {
                // This last row completes the twelve rows the table mode adds for each call.
                DataRow dtRl = tblRetorn.NewRow();
                dtRl[0] = "TOTAL_DIARIAS"; dtRl[1] = dblTot.ToString("n");
                tblRetorn.Rows.Add(dtRl);
            }

            dsRenda = null;
        }

        /// <summary>
        /// Builds a mail-merge spreadsheet for the chosen year. It asks for a filter, lists
        /// matching servants, runs impCedulaC in table mode for each one, and turns the returned
        /// field/value rows into extra columns. The file is saved to malaCedulaC.xls in the startup
        /// folder unless the user cancels.
        /// </summary>
        public void getCedCGrup()
        {
            frmFiltCons frmTipo1 = new frmFiltCons(true, false, "", "");
            if (frmTipo1.ShowDialog() == DialogResult.OK)
            {
                // The default year is the previous calendar year, and the user may change it in
                // the prompt.
                String strExercicio = (DateTime.Now.Year - 1).ToString();
                strExercicio = utils.inputQuery("Informe o exercício:", strExercicio, false);

                utils.inicParada("AGUARDE, montando a Mala direta...");

                // This first instance only supplies ExecBco to getWherDirf. Inside the loop, a new
                // instance is loaded for each servant.
                Servidor servTmp = new Servidor();

                String pesqWhere = "select S.CODIG_SERVI, S.NOMES_SERVI as NOME, S.CPF_SERVI as CPF, SEC.DESCR_SECRE as SECRETARIA, SC.DESCR_SECAO as SETOR "; 
                // Because the query starts from ITENS_RESUMO, only servants with payroll items
                // matching the DIRF clause are listed. Grouping by secretariat and section
                // descriptions can list the same servant more than once when those values differ.
                pesqWhere = pesqWhere + "from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM left join RESCISAO RC on RF.CODIG_RESUM = RC.CODIG_RESUM " +
                                        "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " + 
                                        "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO " + 
                                        "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA ";
                // The filter below is joined with " and ", so the text from getWherDirf has to
                // hold the WHERE part of the query.
                String wherDirf = frmDirf.getWherDirf(Funcoes.StrToInt(strExercicio), servTmp.ExecBco);
                pesqWhere += wherDirf;

                if (!frmTipo1.SqlWher.Trim().Equals("")) 
                    pesqWhere += " and " + frmTipo1.SqlWher;

                pesqWhere += " group by S.CODIG_SERVI, S.NOMES_SERVI, S.CPF_SERVI, SEC.DESCR_SECRE, SC.DESCR_SECAO order by S.NOMES_SERVI";
                DataSet dsPesq = infoBD.ObjConexao.getDataSet(pesqWhere, ref infoBD.Conn);

                DataTable tblRetor = new DataTable();
                // The output first copies the query's own column names. The CAMPO names are added
                // after the first servant is processed.
                for (int t = 0; t < dsPesq.Tables[0].Columns.Count; t++)
                    tblRetor.Columns.Add(dsPesq.Tables[0].Columns[t].ColumnName);

                bool blnCancel = false;

                foreach (DataRow row in dsPesq.Tables[0].Rows)
                {
                    // Returning true stops the loop and also suppresses the file, so no partial
                    // spreadsheet is saved.
                    if (utils.cancParada(dsPesq.Tables[0].Rows.Count, true)) { blnCancel = true; break; }

                    DataTable tblRetorn = new DataTable();
                    servTmp = new Servidor();
                    servTmp.Chave.Value = row["CODIG_SERVI"].ToString();
                    servTmp.setVlrObjChave();
                    impCedulaC(servTmp, strExercicio, ref tblRetorn);

                    // The column count still equals the query's only before the first servant's
                    // fields are added. The CAMPO columns are therefore created once, from the
                    // first result, and later servants fill them by the same twelve names.
                    if (tblRetor.Columns.Count == dsPesq.Tables[0].Columns.Count)
                    {
                        foreach (DataRow rowRetor in tblRetorn.Rows)
                            tblRetor.Columns.Add(rowRetor["CAMPO"].ToString());
                    }
                    
                    DataRow newRow = tblRetor.NewRow();

                    // Query values are copied as strings, matching the untyped columns added
                    // above.
                    for (int t = 0; t < dsPesq.Tables[0].Columns.Count; t++)
                        newRow[dsPesq.Tables[0].Columns[t].ColumnName] = row[dsPesq.Tables[0].Columns[t].ColumnName].ToString();

                    foreach (DataRow rowRetor in tblRetorn.Rows)
                        newRow[rowRetor["CAMPO"].ToString()] = rowRetor["VALOR"].ToString();

                    tblRetor.Rows.Add(newRow);

                    tblRetorn = null;
                    servTmp = null;
                }

                dsPesq = null;

                utils.finalParada();

                if(!blnCancel)
                {
                    // getExcelTbl returns the path actually used, which is what the message shows.
                    String arqSalv = Funcoes.getExcelTbl(tblRetor, Application.StartupPath + @"\malaCedulaC.xls", null, null);
                    MessageBox.Show("Arquivo para Mala Direta salvo em: " + arqSalv);
                }

                tblRetor = null;
            }
            frmTipo1.Dispose();
            frmTipo1 = null;
        }

        /// <summary>
        /// Lists receipts dated in a chosen period in one of three outputs: option 1 is a printed
        /// report, 2 is an Excel sheet and 3 is a mail-merge sheet. Event lines are grouped per
        /// link into gross, INSS, IRRF, ISS, other deductions and net. Nothing runs if the option
        /// dialog is not confirmed with OK.
        /// </summary>
        public void relRecPer()
        {
            String opcao = "1";

            frmOpcoes3 frmTipo2 = new frmOpcoes3();
            frmTipo2.rbOpcao_1.Text = "Exibir em relatório padrão";
            frmTipo2.rbOpcao_2.Text = "Exportar os dados para uma Planilha Excel";
            frmTipo2.rbOpcao_3.Text = "Exportar os dados em planilha para Mala Direta";
            if (frmTipo2.ShowDialog() == DialogResult.OK)
            {
                // opcao stays "1" unless the second or third option is checked.
                if (frmTipo2.rbOpcao_2.Checked) opcao = "2";
                else if (frmTipo2.rbOpcao_3.Checked) opcao = "3";
                frmTipo2.Dispose();

                Periodo periodo = utils.getPeriod("Informe o período dos Recibos:", DateTime.MinValue, DateTime.MinValue);
                utils.inicParada("AGUARDE, preparando a Visualização...");

                ExecBanco exeBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

                bool blnCancel = false;

                String sqlPesq = "select RC.NRREC_RECIB, RC.HIST1_RECIB, RC.HIST2_RECIB, RF.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, S.LOGRA_SERVI, S.NRRES_SERVI, S.BAIRR_SERVI, " +
                    "S.CIDAD_SERVI, S.FONE_SERVI, S.ESTAD_SERVI, IT.CODIG_EVENT, TP.DESCR_TIPEV, TP.EVVIN_TIPEV, TP.APLIC_PREVI, IT.QUANT_EVENT, IT.TIPO_EVENT, IT.VALOR_EVENT " +
                    "from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                    "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                    "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join RECIBO RC on RF.CODIG_RESUM = RC.CODIG_RESUM";

                sqlPesq = sqlPesq + " where RC.DATAS_RECIB  between '" + exeBco.getFormDatSQL(periodo.Data1) + "' and '" + exeBco.getFormDatSQL(periodo.Data2) + "'";
                sqlPesq += " order by S.NOMES_SERVI, RF.CODIG_VINCU";
                DataSet dsPesq = infoBD.ObjConexao.getDataSet(sqlPesq, ref infoBD.Conn);

                // The column set depends on the option. CPF is added for options 2 and 3, and the
                // address, history and net-in-words columns for option 3 only.
                DataTable DtbDados = new DataTable();
                DtbDados.Columns.Add("NUMER");
                if (!opcao.Equals("1")) DtbDados.Columns.Add("CPF");
                DtbDados.Columns.Add("FAVORECIDO");
                DtbDados.Columns.Add("BRUTO");
                DtbDados.Columns.Add("PREVID");
                DtbDados.Columns.Add("IRRF");
                DtbDados.Columns.Add("ISS");
                DtbDados.Columns.Add("OUTDESC");
                DtbDados.Columns.Add("LIQUIDO");
                if (opcao.Equals("3"))
                {
                    DtbDados.Columns.Add("ENDERECO");
                    DtbDados.Columns.Add("BAIRRO");
                    DtbDados.Columns.Add("CIDADE");
                    DtbDados.Columns.Add("UF");
                    DtbDados.Columns.Add("TELEFONE");
                    DtbDados.Columns.Add("HISTORICO1");
                    DtbDados.Columns.Add("HISTORICO2");
                    DtbDados.Columns.Add("LIQUI_EXTENSO");
                }

                DataRow rowFC = null;
                String strTmp = "";
                String logCpl = "";
                
                String vinculoAnt = "";
                double vlrTotProv = 0;
                double vlrTotDesc = 0;
                double vlrINSS = 0;
                double vlrIRRF = 0;
                double vlrISS = 0;
                double vlrAtu = 0;

                foreach (DataRow row in dsPesq.Tables[0].Rows)
                {
                    if (utils.cancParada(dsPesq.Tables[0].Rows.Count, true)) { blnCancel = true; break; }
                    
                    // This is a control break on CODIG_VINCU, and it relies on the ORDER BY
                    // keeping each link's rows together. Each link yields one output row, so
                    // several receipts of a link in the period merge into one row carrying the
                    // first row's receipt number.
                    if (vinculoAnt.Equals("") || !vinculoAnt.Equals(row["CODIG_VINCU"].ToString()))
                    {
                        // Before a new link starts, the finished row is given its totals and
                        // added, and the accumulators are reset.
                        if (!vinculoAnt.Equals(""))
                        {
                            rowFC["BRUTO"] = vlrTotProv.ToString("n");
                            rowFC["PREVID"] = vlrINSS.ToString("n");
                            rowFC["IRRF"] = vlrIRRF.ToString("n");
                            rowFC["ISS"] = vlrISS.ToString("n");
                            rowFC["OUTDESC"] = vlrTotDesc.ToString("n");
                            // LIQUIDO subtracts INSS, IRRF, ISS and the other deductions (OUTDESC)
                            // from gross. Example: bruto 1.000,00, INSS 110,00, IRRF 50,00, ISS
                            // 20,00, other 30,00 gives LIQUIDO 790,00.
                            rowFC["LIQUIDO"] = (vlrTotProv - vlrINSS - vlrIRRF - vlrISS - vlrTotDesc).ToString("n");

                            // The net is read back from its formatted string through StrToCurr to
                            // produce the amount in words.
                            if (opcao.Equals("3")) rowFC["LIQUI_EXTENSO"] = Funcoes.getExtenso(Funcoes.StrToCurr(rowFC["LIQUIDO"].ToString()));

                            vlrTotProv = 0;
                            vlrTotDesc = 0;
                            vlrINSS = 0;
                            vlrIRRF = 0;
                            vlrISS = 0;

                            DtbDados.Rows.Add(rowFC);
                        }

                        // A new row is started with the first event line of each link. Its totals
                        // are filled only when the link ends.
                        rowFC = DtbDados.NewRow();
                        rowFC["NUMER"] = row["NRREC_RECIB"].ToString();
                        if(!opcao.Equals("1")) rowFC["CPF"] = Funcao.FmtCNPJ_CPF(row["CPF_SERVI"].ToString());

                        if (opcao.Equals("3"))
                        {
                            // Receipt numbers are zero-padded to five digits, so "42" becomes
                            // "00042".
                            rowFC["NUMER"] = rowFC["NUMER"].ToString().PadLeft(5, '0');

                            strTmp = row["NRRES_SERVI"].ToString();
                            // A house number of "0" or blank is shown as "S/N".
                            if (strTmp.Trim().Equals("0") || strTmp.Trim().Equals("")) strTmp = "S/N";

                            // ENDERECO joins the street and number as "street, number".
                            logCpl = Funcoes.getPrimMaiusc(row["LOGRA_SERVI"].ToString(), true, ' ', true) + ", " + strTmp;
                            rowFC["ENDERECO"] = logCpl;

                            rowFC["BAIRRO"] = Funcoes.getPrimMaiusc(row["BAIRR_SERVI"].ToString(), true, ' ', true);
                            rowFC["CIDADE"] = Funcoes.getPrimMaiusc(row["CIDAD_SERVI"].ToString(), true, ' ', true);
                            rowFC["UF"] = Funcoes.getPrimMaiusc(row["ESTAD_SERVI"].ToString(), true, ' ', true);
                            if (!row["FONE_SERVI"].ToString().Equals("")) rowFC["TELEFONE"] = Funcao.fmtFone(row["FONE_SERVI"].ToString());
                            rowFC["HISTORICO1"] = row["HIST1_RECIB"].ToString();
                            rowFC["HISTORICO2"] = row["HIST2_RECIB"].ToString();
                        }

                        rowFC["FAVORECIDO"] = row["NOMES_SERVI"].ToString();
                    }

                    // Every line with TIPO_EVENT "V" adds to gross. The other lines are split by
                    // EVVIN_TIPEV below.
                    vlrAtu = Funcoes.StrToCurr(row["VALOR_EVENT"].ToString());
                    if (row["TIPO_EVENT"].ToString().Equals("V")) vlrTotProv += vlrAtu;
                    else 
                    {
                        // Code 8 goes to INSS, 10 to IRRF and 36 to ISS, and every other code goes
                        // to the other deductions.
                        switch(row["EVVIN_TIPEV"].ToString())
                        {
                            case "8":
                                vlrINSS += vlrAtu;
                                break;
                            case "10":
                                vlrIRRF += vlrAtu;
                                break;
                            case "36":
                                vlrISS += vlrAtu;
                                break;
                            default:
                                vlrTotDesc += vlrAtu;
                                break;
                        }
                    }

                    vinculoAnt = row["CODIG_VINCU"].ToString();
                }

                // This flushes the last link, which the loop never closes itself. rowFC is null
                // only when the query returned no rows.
                if (rowFC != null)
                {
                    rowFC["BRUTO"] = vlrTotProv.ToString("n");
                    rowFC["PREVID"] = vlrINSS.ToString("n");
                    rowFC["IRRF"] = vlrIRRF.ToString("n");
                    rowFC["ISS"] = vlrISS.ToString("n");
                    rowFC["OUTDESC"] = vlrTotDesc.ToString("n");
                    rowFC["LIQUIDO"] = (vlrTotProv - vlrINSS - vlrIRRF - vlrISS - vlrTotDesc).ToString("n");

                    if (opcao.Equals("3")) rowFC["LIQUI_EXTENSO"] = Funcoes.getExtenso(Funcoes.StrToCurr(rowFC["LIQUIDO"].ToString()));

                    DtbDados.Rows.Add(rowFC);
                }

                utils.finalParada();

                dsPesq = null;

                // After a cancel, the collected rows are dropped and no report or file is
                // produced.
                if(!blnCancel)
                {
                    if (!opcao.Equals("1"))
                    {
                        String arqSalv = Application.StartupPath + @"\Recibos.xls";
                        if (opcao.Equals("2"))
                        {
                            // The pipe-delimited list names the money columns, and the two strings
                            // are the sheet's title lines.
                            ModelPers.getExcelTbl(DtbDados, arqSalv, true, "|BRUTO|PREVID|IRRF|ISS|OUTDESC|LIQUIDO|", true,
                                                    new String[2] { "RELACAO DE RECIBOS",
                                                                    "Periodo: " + periodo.Data1.ToString("dd/MM/yyyy") + "-" + periodo.Data2.ToString("dd/MM/yyyy")
                                                                });
                            utils.abreArquiv(arqSalv);
                        }
                        else if (opcao.Equals("3"))
                        {
                            // The mail-merge file goes next to Recibos.xls as
                            // RecibosMalaDireta.xls. The path returned by the export is what the
                            // message reports.
                            arqSalv = ModelPers.getExcelTblOleDb(DtbDados, "", arqSalv.Replace("Recibos.xls", "RecibosMalaDireta.xls"), true, "");
                            Funcao.msgInfoSimpl("Arquivo para ser utilizado na mala direta salvo como: " + arqSalv);
                        }
                    }
                    else
                    {
                        // There are eight printed columns, with CPF and address left out. The
                        // VALOR column's ColInic of 21 equals the 6 and 15 widths of the two
                        // columns before it.
                        ColReport[] cr = new ColReport[8];
                        cr[0] = new ColReport();
                        cr[0].FieldName = "NUMER";
                        cr[0].Display = "NUM.";
                        cr[0].Tamanho = 6;
                        cr[0].AlinAbrev = 'L';

                        cr[1] = new ColReport();
                        cr[1].FieldName = "FAVORECIDO";
                        cr[1].Display = "FAVORECIDO";
                        cr[1].Tamanho = 15;
                        cr[1].AlinAbrev = 'L';

                        cr[2] = new ColReport();
                        cr[2].FieldName = "BRUTO";
                        cr[2].Display = "VALOR";
                        cr[2].Tamanho = 11;
                        cr[2].AlinAbrev = 'R';
                        cr[2].Currency = true;
                        cr[2].ColInic = 21;

                        cr[3] = new ColReport();
                        cr[3].FieldName = "PREVID";
                        cr[3].Display = "INSS";
                        cr[3].Tamanho = 9;
                        cr[3].AlinAbrev = 'R';
                        cr[3].Currency = true;

                        cr[4] = new ColReport();
                        cr[4].FieldName = "IRRF";
                        cr[4].Display = "IRRF";
                        cr[4].Tamanho = 9;
                        cr[4].AlinAbrev = 'R';
                        cr[4].Currency = true;

                        cr[5] = new ColReport();
                        cr[5].FieldName = "ISS";
                        cr[5].Display = "ISS";
                        cr[5].Tamanho = 9;
                        cr[5].AlinAbrev = 'R';
                        cr[5].Currency = true;

                        cr[6] = new ColReport();
                        cr[6].FieldName = "OUTDESC";
                        cr[6].Display = "O.DESC.";
                        cr[6].Tamanho = 9;
                        cr[6].AlinAbrev = 'R';
                        cr[6].Currency = true;

                        cr[7] = new ColReport();
                        cr[7].FieldName = "LIQUIDO";
                        cr[7].Display = "LIQUIDO";
                        cr[7].Tamanho = 11;
                        cr[7].AlinAbrev = 'R';
                        cr[7].Currency = true;

                        RPMReport relat = new RPMReport("", false);
                        relat.LinTitulo = new string[] {"RELACAO DE RECIBOS",
                                                        "Periodo: " + periodo.Data1.ToString("dd/MM/yyyy") + "-" + periodo.Data2.ToString("dd/MM/yyyy"),
                                                        ""
                                                        };
                        relat.ContReg = true;
                        // Totals are requested for the six money columns, from gross through net.
                        relat.relBasico(DtbDados, cr, null, new ColReport[6] { cr[2], cr[3], cr[4], cr[5], cr[6], cr[7] }, "");
                        relat = null;
                        cr = null;
                    }
                }

                exeBco = null;
                DtbDados = null;
            }
            frmTipo2.Dispose();
            frmTipo2 = null;
        }
    }
}
