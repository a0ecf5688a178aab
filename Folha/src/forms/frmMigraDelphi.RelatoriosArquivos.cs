/*
 * Runs one-off reports and data corrections from buttons on the migration form, reading and
 * writing the payroll database through infoBD.ObjConexao and infoBD.Conn. The report handlers
 * query payroll summaries, fill an in-memory DataTable row by row, and pass it to utils or Funcoes
 * for export as an HTML or Excel file; other handlers write a fixed-width text file, rewrite a
 * pipe-delimited text file, or compare CSV lists across years. The correction handlers either send
 * UPDATE statements through ExecBanco.alterBD or change rows through domain objects such as
 * ServiVincul and ItemFolha. The long loops follow the progress protocol utils.inicParada before
 * the loop, utils.cancParada once per row, and utils.finalParada at the end. The FExerc field is
 * shared by the two year-prompting reports: it seeds the prompt and is advanced after a report is
 * saved.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    public partial class frmMigraDelphi : frmPadrao
    {
        /// <summary>
        /// Prompts for a year and lists every 'V' item of normal sheets (SUBTP_FOLHA '1') for staff
        /// in function 171 or 327, ordered by name. Each result row is handed with tbl to
        /// carrTblRes. The table is then saved under the chosen name and opened.
        /// </summary>
        private void btnFentazaAngelica_Click(object sender, EventArgs e)
        {
            // The current FExerc is offered as the default answer; a blank answer cancels before
            // any dialog is shown.
            string vPer = FExerc.ToString();
            vPer = utils.inputQuery("Informe o exercicio:", vPer, false);
            if (vPer.Trim().Equals(""))
                return;

            FExerc = Funcoes.StrToInt(vPer);

            SaveFileDialog svFile = new SaveFileDialog();
            svFile.FileName = "consulta.xls";
            if (svFile.ShowDialog() == DialogResult.OK)
            {
                utils.inicParada("AGUARDE, gerando a consulta...");

                // The year is matched with LIKE, so any mes_folha text that contains it qualifies.
                // For example, '2010' matches every value that includes 2010. Doubling apostrophes
                // keeps a typed quote from closing the SQL literal.
                string queryS = "select " +
                                "SV.codig_vincu, " +
                                "S.nomes_servi, " +
                                "SV.DTADM_SERVI, " +
                                "SV.DTDEM_SERVI, " +
                                "RF.funca_servi, " +
                                "IT.CODIG_EVENT, " +
                                "IT.VALOR_EVENT " +
                                "from itens_resumo IT " +
                                "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                                "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                                "join FOLHA F on RF.codig_folha = F.codig_folha " +
                                "where F.mes_folha like '%" + vPer.Replace("'", "''") + "%' and " +
                                "F.SUBTP_FOLHA = '1' and " +
                                "IT.TIPO_EVENT = 'V' and RF.funca_servi in (171, 327) " +
                                "order by S.nomes_servi";
                DataSet vDS = infoBD.ObjConexao.getDataSet(queryS, ref infoBD.Conn);

                DataTable tbl = new DataTable();
                tbl.Columns.Add("MATRICULA");
                tbl.Columns.Add("NOME");
                tbl.Columns.Add("ADMISSAO");
                tbl.Columns.Add("DEMISSAO");
                tbl.Columns.Add("FUNCAO");
                tbl.Columns.Add("TOTAL", typeof(double));

                foreach (DataRow regServ in vDS.Tables[0].Rows)
                {
                    // Cancelling returns at once, so no file is written and FExerc is not
                    // advanced.
                    if (utils.cancParada(vDS.Tables[0].Rows.Count, true))
                        return;

                    carrTblRes(ref tbl, regServ);
                }
                vDS.Dispose();

                utils.getHTMLTbl(tbl, svFile.FileName);
                tbl.Dispose();
                tbl = null;

                utils.finalParada();
                utils.abreArquiv(svFile.FileName);

                // FExerc is advanced only after a saved report, so the next prompt suggests the
                // following year.
                FExerc++;
            }
            svFile.Dispose();
        }

        /// <summary>
        /// Appends one row to tbl for each maternity-leave record of regServ's link whose start or
        /// end date falls inside the year. The staff columns are repeated and COMPET_FOLHA is left
        /// empty. tbl must already have the CPF, COMPET_FOLHA and leave columns, and regServ must
        /// carry CPF_SERVI and the other staff fields, as the rows built in button6_Click do.
        /// </summary>
        private void escrAfast(DataRow regServ, string exerc, ref DataTable tbl)
        {
            // The bounds are dd.mm.yyyy literals; for exerc "2010" the tests are between
            // '01.01.2010' and '31.12.2010'. A leave that starts before the year and ends after it
            // passes neither test and is not listed.
            string exercSql = exerc.Replace("'", "''");
            string queryS = "select " +
                            "AM.tipos_afast, " +
                            "AM.inici_mater, " +
                            "AM.final_mater " +
                            "from afast_maternidade AM " +
                            "where " +
                            "AM.codig_vincu = '" + regServ["CODIG_VINCU"].ToString() + "' and " +
                            "(AM.inici_mater between '01.01." + exercSql + "' and '31.12." + exercSql + "' or " +
                            "AM.final_mater between '01.01." + exercSql + "' and '31.12." + exercSql + "')";
            DataSet vDS = infoBD.ObjConexao.getDataSet(queryS, ref infoBD.Conn);

            DataRow regLin = null;

            // One TipoAfastam2 object is reused for all rows. Setting Chave and then calling
            // setDesObj refreshes Nome, so MOTIVO_AFAST reads "<code>-<Nome>".
            TipoAfastam2 vTipoAfast = new TipoAfastam2();

            foreach (DataRow linha in vDS.Tables[0].Rows)
            {
                regLin = tbl.NewRow();
                regLin["MATRICULA"] = regServ["CODIG_VINCU"].ToString();
                regLin["CPF"] = Funcao.FmtCNPJ_CPF(regServ["CPF_SERVI"].ToString());
                regLin["NOME"] = regServ["NOMES_SERVI"].ToString();
                regLin["ADMISSAO"] = Funcoes.StrToDate(regServ["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy");
                // An empty dismissal date is kept as an empty string instead of being parsed.
                if (!regServ["DTDEM_SERVI"].ToString().Equals(""))
                    regLin["DEMISSAO"] = Funcoes.StrToDate(regServ["DTDEM_SERVI"].ToString()).ToString("dd/MM/yyyy");
                else
                    regLin["DEMISSAO"] = "";
                regLin["FUNCAO"] = regServ["FUNCA_SERVI"].ToString();
                regLin["COMPET_FOLHA"] = "";
                vTipoAfast.Chave = Funcoes.StrToInt(linha["TIPOS_AFAST"].ToString());
                vTipoAfast.setDesObj();
                regLin["MOTIVO_AFAST"] = linha["TIPOS_AFAST"].ToString() + "-" + vTipoAfast.Nome;
                regLin["INICIO_AFAST"] = Funcoes.StrToDate(linha["INICI_MATER"].ToString()).ToString("dd/MM/yyyy");
                if (!linha["FINAL_MATER"].ToString().Equals(""))
                    regLin["FIM_AFAST"] = Funcoes.StrToDate(linha["FINAL_MATER"].ToString()).ToString("dd/MM/yyyy");
                else
                    regLin["FIM_AFAST"] = "";

                tbl.Rows.Add(regLin);
            }
            vDS.Dispose();
            vDS = null;
            regLin = null;
            vTipoAfast = null;
        }

        /// <summary>
        /// Prompts for a year and lists one row per payroll summary of main sheets (tipo_folha '1')
        /// for functions 171 and 327. Each row carries the summed quantity and value of events 1,
        /// 63 and 216. After the last row of each employment link, escrAfast inserts that link's
        /// maternity leaves for the year.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            string vPer = FExerc.ToString();
            vPer = utils.inputQuery("Informe o exercicio:", vPer, false);
            if (vPer.Trim().Equals(""))
                return;

            FExerc = Funcoes.StrToInt(vPer);

            SaveFileDialog svFile = new SaveFileDialog();
            svFile.FileName = "prof_" + vPer + ".xls";
            if (svFile.ShowDialog() == DialogResult.OK)
            {
                utils.inicParada("AGUARDE, gerando a consulta...");

                // The GROUP BY over all selected columns collapses duplicate rows to one per
                // summary. The loop below treats any change of CODIG_VINCU from the previous row
                // as the end of a link, so this ordering decides where the leave rows are placed.
                string queryS = "select " +
                                "S.CPF_SERVI, " +
                                "SV.CODIG_VINCU, " +
                                "S.NOMES_SERVI, " +
                                "SV.DTADM_SERVI, " +
                                "SV.DTDEM_SERVI, " +
                                "F.DATA_FOLHA, " +
                                "RF.FUNCA_SERVI, " +
                                "RF.CODIG_RESUM " +
                                "from RESUMO_FOLHA RF " +
                                "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                                "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                                "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                                "where F.tipo_folha = '1' and " +
                                "F.MES_FOLHA like '%" + vPer.Replace("'", "''") + "%' and " +
                                "RF.FUNCA_SERVI in (171, 327) " +
                                "group by S.CPF_SERVI, SV.CODIG_VINCU, S.NOMES_SERVI, SV.DTADM_SERVI, SV.DTDEM_SERVI, F.DATA_FOLHA, " +
                                "RF.FUNCA_SERVI, RF.CODIG_RESUM " +
                                "order by S.NOMES_SERVI, S.cpf_servi, F.data_folha, RF.funca_servi";

                DataSet vDS = infoBD.ObjConexao.getDataSet(queryS, ref infoBD.Conn);

                DataTable tbl = new DataTable();
                tbl.Columns.Add("MATRICULA");
                tbl.Columns.Add("CPF");
                tbl.Columns.Add("NOME");
                tbl.Columns.Add("ADMISSAO");
                tbl.Columns.Add("DEMISSAO");
                tbl.Columns.Add("FUNCAO");
                tbl.Columns.Add("COMPET_FOLHA");
                tbl.Columns.Add("REFERENCIA");
                tbl.Columns.Add("VALOR_VENCIMENTO");
                tbl.Columns.Add("MOTIVO_AFAST");
                tbl.Columns.Add("INICIO_AFAST");
                tbl.Columns.Add("FIM_AFAST");

                DataRow regLin = null;

                // Seeding codVin with the first row's link keeps the first iteration from flushing
                // leaves. With no rows it stays empty and the loop never runs.
                string codVin = vDS.Tables[0].Rows.Count > 0 ? vDS.Tables[0].Rows[0]["CODIG_VINCU"].ToString() : "";

                // Vez counts the rows already written, so Rows[Vez - 1] is the previous row.
                // Because codVin starts as row 0's link, Vez is at least 1 whenever the change
                // test below succeeds.
                int Vez = 0;

                DataSet vDS1 = null;
                foreach (DataRow linha in vDS.Tables[0].Rows)
                {
                    if (utils.cancParada(vDS.Tables[0].Rows.Count, true))
                        return;

                    // For example, with rows A, A, B the third iteration has Vez = 2. escrAfast
                    // receives row 1, the last A row, so A's leave rows land before B's first
                    // payroll row.
                    if (!linha["CODIG_VINCU"].ToString().Equals(codVin))
                        escrAfast(vDS.Tables[0].Rows[Vez - 1], vPer, ref tbl);

                    regLin = tbl.NewRow();
                    regLin["MATRICULA"] = linha["CODIG_VINCU"].ToString();
                    regLin["CPF"] = Funcao.FmtCNPJ_CPF(linha["CPF_SERVI"].ToString());
                    regLin["NOME"] = linha["NOMES_SERVI"].ToString();
                    regLin["ADMISSAO"] = Funcoes.StrToDate(linha["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy");
                    if (!linha["DTDEM_SERVI"].ToString().Equals(""))
                        regLin["DEMISSAO"] = Funcoes.StrToDate(linha["DTDEM_SERVI"].ToString()).ToString("dd/MM/yyyy");
                    else
                        regLin["DEMISSAO"] = "";
                    regLin["FUNCAO"] = linha["FUNCA_SERVI"].ToString();
                    regLin["COMPET_FOLHA"] = Funcoes.StrToDate(linha["DATA_FOLHA"].ToString()).ToString("MM/yyyy");
                    // The summary key is read from the query result and concatenated into the SQL.
                    // A SUM without GROUP BY always returns one row, holding NULL when no item
                    // matches. NULL reads as an empty string, which the check below catches, and
                    // REFERENCIA and VALOR_VENCIMENTO are then left unset.
                    queryS = "select " +
                             "sum(IT.QUANT_EVENT) as QUANT_EVENT, " +
                             "sum(IT.VALOR_EVENT) as VALOR_EVENT " +
                             "from ITENS_RESUMO IT " +
                             "where IT.CODIG_RESUM = '" + linha["CODIG_RESUM"].ToString() + "' and " +
                             "IT.CODIG_EVENT in ('1', '63', '216')";
                    vDS1 = infoBD.ObjConexao.getDataSet(queryS, ref infoBD.Conn);
                    if (vDS1.Tables[0].Rows.Count > 0)
                        if (!vDS1.Tables[0].Rows[0][0].ToString().Equals(""))
                        {
                            regLin["REFERENCIA"] = vDS1.Tables[0].Rows[0]["QUANT_EVENT"].ToString();
                            regLin["VALOR_VENCIMENTO"] = vDS1.Tables[0].Rows[0]["VALOR_EVENT"].ToString();
                        }
                    vDS1.Dispose();
                    vDS1 = null;
                    // Payroll rows leave the leave columns blank; only escrAfast fills them.
                    regLin["MOTIVO_AFAST"] = "";
                    regLin["INICIO_AFAST"] = "";
                    regLin["FIM_AFAST"] = "";
                    tbl.Rows.Add(regLin);
                    codVin = linha["CODIG_VINCU"].ToString();
                    Vez++;
                }
                // Flushes the leaves of the final link, which no later row can trigger. The Vez
                // check skips this when the query returned no rows.
                if (Vez > 0)
                    escrAfast(vDS.Tables[0].Rows[Vez-1], vPer, ref tbl);
                vDS.Dispose();

                utils.getHTMLTbl(tbl, svFile.FileName);
                tbl.Dispose();
                tbl = null;

                utils.finalParada();

                regLin = null;
                FExerc++;
            }
            svFile.Dispose();
        }

        /// <summary>
        /// Counts summaries per (competence, job title) pair in tbl. A repeat of a pair increments
        /// QUANTIDADE, and a new pair adds a row with QUANTIDADE 1 and VALOR taken from vVlrCargo
        /// in "n" format. VALOR keeps the value from the pair's first summary. For example, three
        /// summaries of the same title in 03/2010 give one row with QUANTIDADE 3.
        /// </summary>
        private void montTblAlane(ref DataTable tbl, DataRow regCDados, double vVlrCargo)
        {
            // Columns are created on first use, which lets the same method fill the three separate
            // tables that the yearly listing passes in.
            if (tbl.Columns.Count == 0)
            {
                tbl.Columns.Add("COMPETENCIA");
                tbl.Columns.Add("CARGO");
                tbl.Columns.Add("QUANTIDADE");
                tbl.Columns.Add("VALOR");
            }

            DataRow regLin;
            string compet = Funcoes.StrToDate(regCDados["DATA_FOLHA"].ToString()).ToString("MM/yyyy");
            regLin = utils.getLinhaTBL(tbl, "COMPETENCIA", "CARGO", compet, regCDados["DESCR_CARGO"].ToString());
            if (regLin != null)
                regLin["QUANTIDADE"] = Funcoes.StrToInt(regLin["QUANTIDADE"].ToString()) + 1;
            else
            {
                regLin = tbl.NewRow();
                regLin["COMPETENCIA"] = compet;
                regLin["CARGO"] = regCDados["DESCR_CARGO"].ToString();
                regLin["QUANTIDADE"] = "1";
                regLin["VALOR"] = vVlrCargo.ToString("n");
                tbl.Rows.Add(regLin);
            }
        }

        /// <summary>
        /// For one year, takes the summaries of sheets with tipo_folha and SUBTP_FOLHA '1' and
        /// prices each job through Cargo.getVlrCarg at the sheet date. Each summary is counted, by
        /// SETOR_SERVI, into the contracted (3), commissioned (4 or 7) or permanent (any other)
        /// table. The three tables are then written as yearly Excel files.
        /// </summary>
        private void procLisAlane(string exercicio)
        {
            utils.inicParada("AGUARDE, gerando " + exercicio + "...");

            string queryS = "select " +
                            "RF.CODIG_VINCU, " +
                            "RF.FUNCA_SERVI, " +
                            "FC.DESCR_CARGO, " +
                            "RF.CODIG_RESUM, " +
                            "F.DATA_FOLHA, " +
                            "SETOR_SERVI " +
                            "from RESUMO_FOLHA RF " +
                            "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                            "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO " +
                            "where F.tipo_folha = '1' and F.SUBTP_FOLHA = '1' and " +
                            "F.MES_FOLHA like '%" + exercicio + "%'" +
                            "group by RF.CODIG_VINCU, RF.FUNCA_SERVI, FC.DESCR_CARGO, RF.CODIG_RESUM, F.DATA_FOLHA, SETOR_SERVI " +
                            "order by F.data_folha";
            DataSet vDS = infoBD.ObjConexao.getDataSet(queryS, ref infoBD.Conn);
            DataTable tblEfet = new DataTable();
            DataTable tblCont = new DataTable();
            DataTable tblComi = new DataTable();

            Cargo objCarg = new Cargo();
            // Links listed in this CSV's CODIG_VINCU column are skipped entirely; only summaries
            // whose link is absent there are counted.
            DataTable tblGratif = Funcoes.getTblCsv("C:\\consultaTeste.csv", ',');


            double vVlrCargo = 0;

            DateTime dtCompet;
            foreach (DataRow regCDados in vDS.Tables[0].Rows)
            {
                dtCompet = Funcoes.StrToDate(regCDados["DATA_FOLHA"].ToString());
                // Cancelling breaks the loop, but the three files are still written with the rows
                // gathered so far.
                if (utils.cancParada(vDS.Tables[0].Rows.Count, true))
                {
                    break;
                }

                DataRow regTbl = utils.getLinhaTBL(tblGratif, "CODIG_VINCU", regCDados["CODIG_VINCU"].ToString());

                if (regTbl == null)
                {
                    objCarg = new Cargo();
                    vVlrCargo = objCarg.getVlrCarg(Funcoes.StrToInt(regCDados["FUNCA_SERVI"].ToString()), dtCompet,
                                                   false, true);
                    objCarg = null;

                    if (regCDados["SETOR_SERVI"].ToString().Equals("3"))
                        montTblAlane(ref tblCont, regCDados, vVlrCargo);
                    else if (regCDados["SETOR_SERVI"].ToString().Equals("4") || regCDados["SETOR_SERVI"].ToString().Equals("7"))
                        montTblAlane(ref tblComi, regCDados, vVlrCargo);
                    else
                        montTblAlane(ref tblEfet, regCDados, vVlrCargo);
                }
            }

            vDS.Dispose();
            tblGratif.Dispose();

            // A table that received no summary also has no columns, since columns are only added
            // when its first row is built.
            Funcoes.getExcelTbl(tblEfet, "D:\\bkpDados\\Planilhas\\Efetivos_" + exercicio + ".xls", null, new[]{3});
            Funcoes.getExcelTbl(tblCont, "D:\\bkpDados\\Planilhas\\Contratados_" + exercicio + ".xls", null, new[] { 3 });
            Funcoes.getExcelTbl(tblComi, "D:\\bkpDados\\Planilhas\\Comissionados_" + exercicio + ".xls", null, new[] { 3 });

            tblEfet.Dispose();
            tblCont.Dispose();
            tblComi.Dispose();

            utils.finalParada();
        }

        private void button7_Click(object sender, EventArgs e)
        {
            // Runs the yearly listing six times, for 2006 through 2011, each with its own progress
            // cycle and output files.
            for (int i = 2006; i <= 2011; i++)
                procLisAlane(i.ToString());
        }

        /// <summary>
        /// Writes a fixed-width text line for each active link (SITUA_SERVI '1'), ordered by
        /// secretariat and then name, to the file chosen in the dialog.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            SaveFileDialog svFile = new SaveFileDialog();
            svFile.FileName = "Ponto.txt";
            if (svFile.ShowDialog() == DialogResult.OK)
            {
                utils.inicParada("Aguarde, gerando o arquivo para o ponto...");

                StreamWriter arq = new StreamWriter(svFile.FileName, false);
                string queryS = "select " +
                                "SEC.DESCR_SECRE, " +
                                "S.CPF_SERVI, " +
                                "S.NOMES_SERVI, " +
                                "FC.DESCR_CARGO, " +
                                "SC.DESCR_SECAO, " +
                                "SV.DTADM_SERVI, " +
                                "SV.CODIG_SETOR " +
                                "from SERVI_VINCU SV " +
                                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                                "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +
                                "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO " +
                                "join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " +
                                "where SV.SITUA_SERVI = '1' " +
                                "order by SEC.DESCR_SECRE, S.NOMES_SERVI";
                DataSet vDS = infoBD.ObjConexao.getDataSet(queryS, ref infoBD.Conn);
                // Each line ends with this constant segment followed by a date: 31/12/2012 for
                // links in setor 3 and 31/12/2100 for any other setor.
                string regAt = "   ATIVO    LIVRE   ";
                string data = "";
                foreach (DataRow qry in vDS.Tables[0].Rows)
                {
                    if (utils.cancParada(vDS.Tables[0].Rows.Count, true))
                    {
                        break;
                    }
                    data = "31/12/2012";
                    if (!qry["CODIG_SETOR"].ToString().Equals("3"))
                        data = "31/12/2100";
                    // queryS is reused to hold the first eight characters of the CPF, which fill
                    // two 10-wide fields. CPF_SERVI must therefore have at least eight characters.
                    queryS = qry["CPF_SERVI"].ToString().Substring(0, 8);

                    // The field widths add up to 181. If each fmtTextArq result has exactly its
                    // width, a line is 181 + 1 + 20 + 10 = 212 characters.
                    arq.WriteLine(utils.fmtTextArq('A', qry["DESCR_SECRE"].ToString(), 30) +
                                  utils.fmtTextArq('A', queryS, 10) +
                                  utils.fmtTextArq('A', qry["NOMES_SERVI"].ToString(), 50) +
                                  utils.fmtTextArq('A', queryS, 10) +
                                  utils.fmtTextArq('A', qry["DESCR_CARGO"].ToString(), 30) +
                                  utils.fmtTextArq('A', qry["DESCR_SECAO"].ToString(), 40) +
                                  utils.fmtTextArq('A', Funcoes.StrToDate(qry["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy"), 11) + "1" +
                                  regAt + data);
                }
                // The writer is closed after a cancel as well, so a partial file is kept.
                arq.Close();
                arq.Dispose();
                arq = null;

                utils.finalParada();
            }
            svFile.Dispose();
            svFile = null;
        }

        /// <summary>
        /// Writes to nomeXLS the CPF, formatted CPF and name of each tblDoExerc row whose CPF_SERVI
        /// appears in none of the tblVerif tables. When tblDoExerc is the same object as
        /// tblVerif[0], the check is skipped and every row is kept.
        /// </summary>
        private void valTbl(DataTable tblDoExerc, DataTable[] tblVerif, string nomeXLS)
        {
            DataTable tblEfet = new DataTable();
            tblEfet.Columns.Add("CPF");
            tblEfet.Columns.Add("CPF_FORMAT");
            tblEfet.Columns.Add("NOME");

            DataRow regLin, regLin2;
            bool achou;
            foreach (DataRow linha in tblDoExerc.Rows)
            {
                achou = true;
                // This is a reference comparison, so a different table holding equal data is still
                // searched.
                if (tblDoExerc != tblVerif[0])
                {
                    for (int i = 0; i < tblVerif.Length; i++)
                    {
                        // The search stops at the first verification table that holds the CPF, and
                        // the row is then dropped.
                        regLin = utils.getLinhaTBL(tblVerif[i], "CPF_SERVI", linha["CPF_SERVI"].ToString());
                        if (regLin != null)
                        {
                            achou = false;
                            break;
                        }
                    }
                }
                
                if (achou)
                {
                    regLin2 = tblEfet.NewRow();
                    regLin2["CPF"] = linha["CPF_SERVI"].ToString();
                    regLin2["CPF_FORMAT"] = Funcao.FmtCNPJ_CPF(linha["CPF_SERVI"].ToString());
                    regLin2["NOME"] = linha["NOMES_SERVI"].ToString();
                    tblEfet.Rows.Add(regLin2);
                }
            }

            Funcoes.getExcelTbl(tblEfet, nomeXLS);

            regLin = null;
            tblEfet.Dispose();
            tblEfet = null;
        }

        /// <summary>
        /// Loads four yearly CSV lists (';'-separated) and writes each year reduced to the CPFs
        /// absent from all earlier years. The 2007 list is passed against itself, so it is kept
        /// whole. For example, a 2009 CPF also found in the 2007 or 2008 list is left out of the
        /// 2009 output.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            DataTable tbl2007 = Funcoes.getTblCsv("D:\\bkpDados\\PisPasep\\SemPisPasep_2007.csv", ';');
            DataTable tbl2008 = Funcoes.getTblCsv("D:\\bkpDados\\PisPasep\\SemPisPasep_2008.csv", ';');
            DataTable tbl2009 = Funcoes.getTblCsv("D:\\bkpDados\\PisPasep\\SemPisPasep_2009.csv", ';');
            DataTable tbl2010 = Funcoes.getTblCsv("D:\\bkpDados\\PisPasep\\SemPisPasep_2010.csv", ';');

            valTbl(tbl2007, new []{tbl2007}, "D:\\bkpDados\\PisPasep\\SemPisPasep_2007.xls");
            valTbl(tbl2008, new[] { tbl2007 }, "D:\\bkpDados\\PisPasep\\SemPisPasep_2008.xls");
            valTbl(tbl2009, new[] { tbl2007, tbl2008 }, "D:\\bkpDados\\PisPasep\\SemPisPasep_2009.xls");
            valTbl(tbl2010, new[] { tbl2007, tbl2008, tbl2009 }, "D:\\bkpDados\\PisPasep\\SemPisPasep_2010.xls");

            tbl2007.Dispose();
            tbl2007 = null;

            tbl2008.Dispose();
            tbl2008 = null;

            tbl2009.Dispose();
            tbl2009 = null;

            tbl2010.Dispose();
            tbl2010 = null;

            MessageBox.Show("Finalmente");
        }

        /// <summary>
        /// Finds terminations whose linked payroll summary carries a different CODIG_VINCU and
        /// copies the termination's link onto that summary, issuing one UPDATE per mismatch.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            utils.inicParada("Aguarde, atualizando...");

            string queryS = "select R.codig_vincu, RF.codig_resum " +
                            "from rescisao R join resumo_folha RF on R.codig_resum = RF.codig_resum " +
                            "where R.codig_vincu <> rf.codig_vincu";
            DataSet vDS = infoBD.ObjConexao.getDataSet(queryS, ref infoBD.Conn);

            ExecBanco vExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            foreach (DataRow regRecs in vDS.Tables[0].Rows)
            {
                if (utils.cancParada(vDS.Tables[0].Rows.Count, true))
                    break;

                queryS = "update resumo_folha RF set RF.CODIG_VINCU = '" + regRecs["CODIG_VINCU"].ToString() + "' where RF.CODIG_RESUM = '" + regRecs["CODIG_RESUM"].ToString() + "'";
                vExecBco.alterBD(queryS);
            }
            vDS.Dispose();
            vDS = null;
            vExecBco = null;
            utils.finalParada();
        }

        /// <summary>
        /// For each link that has event 425 on sheet 515, loads its summary on sheet 523. If that
        /// summary lacks event 345, inserts events 345 and 453 with zero quantity and value, then
        /// has frmFolha recompute the summary's events.
        /// </summary>
        private void btnDifHorMassa_Click(object sender, EventArgs e)
        {
            string queryS = "select RF.CODIG_VINCU " +
                            "from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                            "where RF.codig_folha = 515 and IT.codig_event = 425 group by RF.CODIG_VINCU";

            utils.inicParada("AGUARDE, lançando os eventos...");

            DataSet vDS = infoBD.ObjConexao.getDataSet(queryS, ref infoBD.Conn);

            Folha folha = new Folha();
            folha.Chave.Value = 523;
            // The key is set before setVlrObjChave so the sheet's fields are loaded; Compet is
            // read from this object for every inserted item.
            folha.setVlrObjChave();

            ResumoFolha resumo;
            ItemFolha vCadasEvent = new ItemFolha();
            ServiVincul vincul = new ServiVincul();
            foreach (DataRow linha in vDS.Tables[0].Rows)
            {
                if (utils.cancParada(vDS.Tables[0].Rows.Count, true))
                    break;

                resumo = new ResumoFolha();
                resumo = resumo.getResumo(Funcoes.StrToInt(folha.Chave.Value.ToString()), linha["CODIG_VINCU"].ToString());
                // A summary with no key means the link has no summary on sheet 523, and that link
                // is skipped.
                if (!Funcao.chavNula(resumo))
                {
                    vincul = new ServiVincul();
                    vincul.CodVincul.Value = linha["CODIG_VINCU"].ToString();
                    vincul.setVlrObjChave();

                    vCadasEvent = new ItemFolha();
                    vCadasEvent.CodEvent.Value = 345;
                    vCadasEvent.ChavResumo.Value = resumo.Chave.Value;
                    // A false result from loading by (event 345, summary) is taken to mean the
                    // item does not exist yet. A rerun therefore skips summaries that already have
                    // 345, without inserting 453 or recomputing.
                    if (!vCadasEvent.setVlrObjChave())
                    {
                        vCadasEvent.CodEvent.Value = 345;
                        vCadasEvent.ChavResumo.Value = resumo.Chave.Value;
                        vCadasEvent.Tipo.Value = "V";
                        vCadasEvent.Compet = folha.Compet.Value.ToString();
                        vCadasEvent.Vincul = vincul;
                        vCadasEvent.Qtde.Value = 0;
                        vCadasEvent.Valor.Value = 0;
                        vCadasEvent.inserir();
                        vCadasEvent = null;

                        vCadasEvent = new ItemFolha();
                        vCadasEvent.CodEvent.Value = 453;
                        vCadasEvent.ChavResumo.Value = resumo.Chave.Value;
                        vCadasEvent.Tipo.Value = "V";
                        vCadasEvent.Compet = folha.Compet.Value.ToString();
                        vCadasEvent.Vincul = vincul;
                        vCadasEvent.Qtde.Value = 0;
                        vCadasEvent.Valor.Value = 0;
                        vCadasEvent.inserir();
                        vCadasEvent = null;

                        // A frmFolha instance built with false is used only to run carrListEvtos
                        // and atuaEvent for this summary, and is disposed right after.
                        frmFolha vFrmFolha = new frmFolha(false);
                        vFrmFolha.carrListEvtos(true, resumo.Chave.Value.ToString());
                        vFrmFolha.atuaEvent(resumo.Matricula.Value.ToString(), resumo.Chave.Value.ToString(), false, folha);
                        vFrmFolha.Dispose();
                        vFrmFolha = null;
                    }
                    vincul = null;
                }
                resumo = null;
            }
            folha = null;
            resumo = null;
            vCadasEvent = null;
            vDS = null;
            utils.finalParada();
        }

        /// <summary>
        /// For contract links (codig_setor 3) admitted after 01.01.2013, sets the contract end to
        /// one day before the first anniversary of admission. For example, admission on 15/03/2013
        /// gives 14/03/2014.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            string queryS = "select SV.CODIG_VINCU, SV.dtadm_servi, SV.final_contr from servi_vincu SV where SV.codig_setor=3 and SV.dtadm_servi > '01.01.2013'";
            utils.inicParada("AGUARDE, alterando os finais de contrato...");

            DataSet vDS = infoBD.ObjConexao.getDataSet(queryS, ref infoBD.Conn);

            ServiVincul vincul;
            foreach (DataRow linha in vDS.Tables[0].Rows)
            {
                if (utils.cancParada(vDS.Tables[0].Rows.Count, true))
                    break;

                vincul = new ServiVincul();
                vincul.CodVincul.Value = linha["CODIG_VINCU"].ToString();
                vincul.setVlrObjChave();

                DateTime admi = Funcoes.StrToDate(linha["DTADM_SERVI"].ToString());
                admi = admi.AddYears(1);
                DateTime finaMax = admi.AddDays(-1);

                // An empty or unparsable FINAL_CONTR leaves MinValue, which never equals finaMax,
                // so such links are always updated. TryParse follows the current culture.
                DateTime finaContrAtu = DateTime.MinValue;
                if (!linha["FINAL_CONTR"].ToString().Equals(""))
                    DateTime.TryParse(linha["FINAL_CONTR"].ToString(), out finaContrAtu);

                // Only links whose stored end date differs in the date part are rewritten.
                if (finaContrAtu.Date != finaMax.Date)
                {
                    // UsuarLog is set to 0 on both the shared connection and the link's own
                    // connection before alterar, and it is not restored afterwards.
                    infoBD.ObjConexao.UsuarLog = 0;
                    vincul.ExecBco.ObjConexao.UsuarLog = 0;
                    vincul.FimContr.Value = finaMax.ToString("dd/MM/yyyy");
                    vincul.alterar();
                }

                vincul = null;
            }
            vDS.Dispose();
            vDS = null;
            utils.finalParada();
        }

        /// <summary>
        /// Makes two passes over DIRF.TXT. The first counts lines for the progress total. The
        /// second copies each line to DIRFCorrigida.TXT, reworking the pipe-delimited fields of
        /// lines that contain one of the listed record tags. Both passes stop at the first blank
        /// line, so nothing after it is copied.
        /// </summary>
        private void btnDirf2012_Click(object sender, EventArgs e)
        {
            StreamReader arqDIRF = new StreamReader("D:\\Dados\\Dirf\\DIRF.TXT");
            // The output is ASCII, so any character outside ASCII is written as '?'.
            StreamWriter arqCorr = new StreamWriter("D:\\Dados\\Dirf\\DIRFCorrigida.TXT", false, Encoding.ASCII);

            utils.inicParada("Aguarde, validando o arquivo...");

            int Qtd = 0;
            string linha = arqDIRF.ReadLine();
            string newStr;
            while (linha != null)
            {
                if (linha.Trim().Equals(""))
                    break;
                Qtd++;
                linha = arqDIRF.ReadLine();
            }
            arqDIRF.Close();
            arqDIRF.Dispose();

            arqDIRF = new StreamReader("D:\\Dados\\Dirf\\DIRF.TXT");
            linha = arqDIRF.ReadLine();
            while (linha != null)
            {
                if (linha.Trim().Equals(""))
                    break;

                // The result of cancParada is not checked here.
                utils.cancParada(Qtd, false);

                newStr = linha;
                // The tags may occur anywhere on the line, not only at its start.
                if ((linha.IndexOf("RTRT") >= 0 || linha.IndexOf("RTPO") >= 0 || linha.IndexOf("RTDP") >= 0 || linha.IndexOf("RTPA") >= 0 || linha.IndexOf("RTIRF") >= 0 ||
                    linha.IndexOf("RIDAC") >= 0 || linha.IndexOf("RIAP") >= 0) && linha.IndexOf("|") >= 0)
                {
                    // The text up to the first pipe is kept. Each following field loses up to two
                    // leading characters, so a one-character field becomes empty and an empty
                    // field stays empty. Text after the last pipe is dropped. For example,
                    // "RTRT|0112345|0267890|" becomes "RTRT|12345|67890|".
                    int p = linha.IndexOf("|");
                    newStr = linha.Remove(p) + "|";
                    linha = linha.Substring(p + 1);
                    while (linha.IndexOf("|") >= 0)
                    {
                        linha = linha.Remove(0, Math.Min(2, linha.IndexOf("|")));
                        p = linha.IndexOf("|");
                        string Ini = linha.Substring(0, p);
                        linha = linha.Substring(p + 1);
                        newStr = newStr + Ini + "|";
                    }
                }
                arqCorr.WriteLine(newStr);

                linha = arqDIRF.ReadLine();
            }

            arqDIRF.Close();
            arqDIRF.Dispose();
            arqCorr.Close();
            arqCorr.Dispose();

            utils.finalParada();
        }

        /// <summary>
        /// Sets QTPRO_SERVI to qtdProg on every summary of link matric whose sheet DATA_FOLHA lies
        /// between dt1 and dt2, with both ends included.
        /// </summary>
        private void ajustRF(DateTime dt1, DateTime dt2, int qtdProg, string matric)
        {
            ExecBanco vExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            string squery =
                "update RESUMO_FOLHA RF set RF.QTPRO_SERVI = '" + qtdProg.ToString() + "' where RF.CODIG_VINCU = '" + matric + "' and RF.CODIG_FOLHA in " +
                "(select F.CODIG_FOLHA from FOLHA F where F.DATA_FOLHA between '" + vExecBco.getFormDatSQL(dt1) + "' and '" + vExecBco.getFormDatSQL(dt2) + "')";
            vExecBco.alterBD(squery);
            vExecBco = null;
        }

        /// <summary>
        /// Rebuilds the QTPRO_SERVI history on a link's summaries from the ALTER_DIVER change log.
        /// Each logged change sets its old value (VLANT_ALTER) on the period from the previous
        /// boundary, starting at 01/01/2000, to the last day of the month before the change. The
        /// link's current QtdProgres then covers the rest, up to 31/12/2100. With no logged
        /// changes, a single call applies the current value to the whole range.
        /// </summary>
        private void ajustProgInd(string Matric)
        {
            string query = "select CHVS_ALTER, DATA_ALTER, VLANT_ALTER from ALTER_DIVER where TABEL_ALTER = 'SERVI_VINCU' and CAMPO_ALTER = 'QTPRO_SERVI' and " +
                           "CHVS_ALTER = '" + Matric + "' order by DATA_ALTER";
            DataSet vDS = infoBD.ObjConexao.getDataSet(query, ref infoBD.Conn);
            DateTime DtINI = Funcoes.StrToDate("01/01/2000");
            DateTime DtFim, vDtAux;
            int vVal = 0;
            foreach (DataRow linha in vDS.Tables[0].Rows)
            {
                string strDiaMes = "01/";
                // The month steps cancel out, so DtFim is the day before the first of the change
                // month. A change on 17/05/2011 gives DtFim 30/04/2011 and moves DtINI to
                // 01/05/2011. A second change in the same month yields DtINI after DtFim, and that
                // call matches no sheet.
                vDtAux = Funcoes.StrToDate(linha["DATA_ALTER"].ToString());
                vDtAux = Funcoes.StrToDate(strDiaMes + vDtAux.ToString("MM/yyyy"));
                DtFim = vDtAux.AddMonths(-1);
                vDtAux = DtFim.AddMonths(1);
                DtFim = vDtAux.AddDays(-1);
                vVal = 0;
                // An unparsable VLANT_ALTER leaves vVal at 0, and 0 is then written for that
                // period.
                Int32.TryParse(linha["VLANT_ALTER"].ToString(), out vVal);
                ajustRF(DtINI, DtFim, vVal, Matric);
                DtINI = DtFim.AddDays(1);
            }
            vDS.Dispose();

            DtFim = Funcoes.StrToDate("31/12/2100");
            ServiVincul vincul = new ServiVincul();
            vincul.CodVincul.Value = Matric;
            vincul.setVlrObjChave();

            vVal = 0;
            Int32.TryParse(vincul.QtdProgres.Value.ToString(), out vVal);
            vincul = null;
            ajustRF(DtINI, DtFim, vVal, Matric);
        }
    }
}
