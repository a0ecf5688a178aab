/*
 * Builds the employee, event and register reports of the partial Relatorio class, and every report
 * follows the same path. It may ask for a period, a month or a lookup record. It then assembles a
 * SQL string from the answers, loads a DataSet through the shared infoBD connection, describes the
 * printed columns with ColReport and calls RPMReport.relBasico with an optional group and optional
 * total columns. The admission, dismissal, birthday and allowance reports attach setTextData or
 * setTextDiaFc to getText, so date and code cells are rewritten as they print. The fixed-event
 * comparison and the birthday export first copy rows into a temporary DataTable.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Componentes.SYRELIN.Bases;
using comum;

namespace Folha.classes
{
    public partial class Relatorio
    {
        /// <summary>
        /// Lists every employee who holds the chosen fixed event, with its value. It first asks
        /// whether dismissed employees belong in the list, and that single answer drives both the
        /// SQL filter and the second title line.
        /// </summary>
        public void impEvtFixo()
        {
            Boolean mostrDem = MessageBox.Show("Exibir funcionários que foram demitidos?", "Acme Sistemas",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

            int codEv = 0;
            TipoEvento tpEv = new TipoEvento();
            tpEv.Consultar("");
            // Chave and Nome are read only after Consultar returns, so the lookup must finish
            // first. The name is copied out for the title before tpEv is released.
            int.TryParse(tpEv.Chave.Value.ToString(), out codEv);
            String nomEvent = tpEv.Nome.Value.ToString();
            tpEv = null;
            // A cancelled or empty lookup leaves the key unparsable, so codEv stays 0 and no
            // report is produced.
            if (codEv == 0) return;

            // The inner joins drop any fixed event whose link or employee row is missing. The
            // event code is appended as an integer.
            String sql = "select SV.CODIG_VINCU, S.NOMES_SERVI, SV.SITUA_SERVI, EF.VALOR_EVENT "+
                    "from EVEN_FIXO EF join SERVI_VINCU SV on EF.CODIG_VINCU = SV.CODIG_VINCU "+
                    "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where EF.CODIG_EVENT = "+ codEv;
            // Status '2' marks dismissed employees, matching the ST=2 caption below; without this
            // filter they are included.
            if (!mostrDem) sql += " and SV.SITUA_SERVI <> '2'";
                    // The ORDER BY has to be added last, after the optional status condition, or
                    // the SQL would place a condition after the ordering.
                    sql += " order by S.NOMES_SERVI";

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            // The widths 15+46+3+15 sum to 79, the same printed width that every report in this
            // file keeps.
            ColReport[] cols = new ColReport[4];
            cols[0] = new ColReport();
            cols[0].FieldName = "CODIG_VINCU";
            cols[0].Display = "MAT.";
            cols[0].Tamanho = 15;
            cols[0].AlinAbrev = 'L';
            
            cols[1] = new ColReport();
            cols[1].FieldName = "NOMES_SERVI";
            cols[1].Display = "DESCRICAO";
            cols[1].Tamanho = 46;
            cols[1].AlinAbrev = 'L';

            cols[2] = new ColReport();
            cols[2].FieldName = "SITUA_SERVI";
            cols[2].Display = "ST.";
            cols[2].Tamanho = 3;
            cols[2].AlinAbrev = 'C';

            cols[3] = new ColReport();
            cols[3].FieldName = "VALOR_EVENT";
            cols[3].Display = "VALOR";
            cols[3].Currency = true;
            cols[3].Tamanho = 15;
            // The value column is the only one flagged as currency, and it is right aligned so the
            // decimals line up.
            cols[3].AlinAbrev = 'R';

            RPMReport rel = new RPMReport("", false);
            // The second title line states which statuses are included, so it must follow the same
            // mostrDem choice as the SQL filter.
            String strSit = "SITUACAO: Com funcionarios demitidos(ST=2)";
            if (!mostrDem)
                strSit = "SITUACAO: Apenas funcionarios ativos(ST=1) ou pendentes(ST=3)";

            rel.LinTitulo = new String[] { "EVENTO FIXO: " + nomEvent, strSit };
            rel.ContReg = true;
            // relBasico gets no group and no total columns here, so the list prints flat in name
            // order.
            rel.relBasico(ds.Tables[0], cols, null, null, "");
            rel = null;
            cols = null;
            ds = null;
        }

        /// <summary>
        /// Lists active and pending employees whose fixed event is missing from a chosen payroll
        /// month or was booked with a different amount. It asks for the month, then the event, and
        /// then runs one sum query per employee against the payroll summaries. Only the mismatches
        /// are copied into dtAux for printing.
        /// </summary>
        public void impEvtFixNAvb()
        {
            // The prompt defaults to the current month as MM/yyyy, which is the shape the 01/
            // prefix check below validates.
            String com = DateTime.Now.ToString("MM/yyyy");
            com = utils.inputQuery("Informe a competência da Folha:", com, false);
            // The month is checked by prefixing day 01 and validating the full date; an invalid or
            // cancelled entry ends the report before any lookup.
            if (!Funcao.valData("01/" + com)) return;

            int codEv = 0;
            TipoEvento tpEv = new TipoEvento();
            tpEv.Consultar("");
            int.TryParse(tpEv.Chave.Value.ToString(), out codEv);
            String nomEvent = tpEv.Nome.Value.ToString();
            tpEv = null;
            if (codEv == 0) return;

            // inicParada opens the wait indicator. cancParada advances it inside the loop, and
            // finalParada closes it after the loop, including when the event has no holders and
            // the loop never runs.
            utils.inicParada("Aguarde, montando o relatório...");
            
            // Unlike impEvtFixo, this report never asks about dismissed employees and always
            // leaves status '2' out.
            String sql = "select SV.CODIG_VINCU, S.CPF_SERVI, S.NOMES_SERVI, EF.VALOR_EVENT " +
                    "from EVEN_FIXO EF join SERVI_VINCU SV on EF.CODIG_VINCU = SV.CODIG_VINCU " +
                    "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where EF.CODIG_EVENT = " + codEv +
                    " and SV.SITUA_SERVI <> '2'" +
                    " order by S.NOMES_SERVI";
            
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // dtAux keeps only the employees that differ, and adds the booked total as
            // VALOR_AVERB. All its columns are untyped, so every value is stored as text.
            DataTable dtAux = new DataTable();
            dtAux.Columns.Add("CODIG_VINCU");
            dtAux.Columns.Add("CPF_SERVI");
            dtAux.Columns.Add("NOMES_SERVI");
            dtAux.Columns.Add("VALOR_EVENT");
            dtAux.Columns.Add("VALOR_AVERB");
            DataRow linDados;

            String sqlf = "";
            DataSet dsf;
            double valResu = 0;
            double valEven;

            foreach (DataRow lin in ds.Tables[0].Rows)
            {
                // Called once per employee with the total row count, so the progress shown by
                // inicParada advances one step per query.
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                // The sum covers every summary of that link in every payroll of the month. For
                // example, two payrolls of the month that each book 75.00 give a TOTAL of 150.00
                // and match a fixed 150.00.
                sqlf = "select sum(IT.VALOR_EVENT) as TOTAL " +
                    "from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                    "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                    "where F.MES_FOLHA = '" + Funcao.soNumero(com) + "' and IT.CODIG_EVENT = '" + codEv + "' " +
                    "and RF.CODIG_VINCU = '" + lin["CODIG_VINCU"].ToString() + "'";
                dsf = infoBD.ObjConexao.getDataSet(sqlf, ref infoBD.Conn);
                // A sum with no matching items comes back as one row holding a null, which prints
                // as an empty string. Such employees are skipped entirely, so an event never
                // booked in that month does not appear on this report.
                if (dsf.Tables[0].Rows.Count > 0)
                    if (!dsf.Tables[0].Rows[0][0].ToString().Equals(""))
                    {
                        valResu = 0;
                        valEven = 0;
                        // TOTAL names the single column that the null test above read by index 0.
                        // A value that fails to parse leaves 0, which the test below treats as not
                        // booked.
                        double.TryParse(dsf.Tables[0].Rows[0]["TOTAL"].ToString(), out valResu);
                        double.TryParse(lin["VALOR_EVENT"].ToString(), out valEven);
                        
                        // The event is listed when the month's payroll total is zero or negative,
                        // or differs from the fixed value. Example: fixed 150.00 booked as 100.00
                        // lists the employee with EVENTO 150.00 and AVERBADO 100.00; a booking of
                        // exactly 150.00 is left out.
                        if (valResu <= 0 || valResu != valEven) //Caso não tenha nem mesmo na Folha ou tenha com diferença
                        {
                            linDados = dtAux.NewRow();
                            linDados["CODIG_VINCU"] = lin["CODIG_VINCU"].ToString();
                            linDados["CPF_SERVI"] = lin["CPF_SERVI"].ToString();
                            linDados["NOMES_SERVI"] = lin["NOMES_SERVI"].ToString();
                            linDados["VALOR_EVENT"] = lin["VALOR_EVENT"].ToString();
                            // The total printed under AVERBADO is never the empty sum, because
                            // that case was skipped above. It is zero only when the booked items
                            // add up to zero or the text fails to parse.
                            linDados["VALOR_AVERB"] = valResu.ToString();
                            dtAux.Rows.Add(linDados);
                        }
                    }
                // Each per-employee DataSet is disposed inside the loop, so only one lookup result
                // is held at a time while the loop runs one query per employee.
                if (dsf != null)
                {
                    dsf.Dispose();
                    dsf = null;
                }
            }
            linDados = null;
            // The wait indicator is closed before the report is built, so it does not stay open
            // while the report shows.
            utils.finalParada();

            // The widths 11+14+30+12+12 sum to 79, like the other reports in this file.
            ColReport[] cols = new ColReport[5];
            cols[0] = new ColReport();
            cols[0].FieldName = "CODIG_VINCU";
            cols[0].Display = "MAT.";
            cols[0].Tamanho = 11;
            cols[0].AlinAbrev = 'L';

            cols[1] = new ColReport();
            cols[1].FieldName = "CPF_SERVI";
            cols[1].Display = "CPF";
            cols[1].Tamanho = 14;
            cols[1].AlinAbrev = 'L';

            cols[2] = new ColReport();
            cols[2].FieldName = "NOMES_SERVI";
            cols[2].Display = "DESCRICAO";
            cols[2].Tamanho = 30;
            cols[2].AlinAbrev = 'L';

            cols[3] = new ColReport();
            cols[3].FieldName = "VALOR_EVENT";
            cols[3].Display = "EVENTO";
            cols[3].Currency = true;
            cols[3].Tamanho = 12;
            cols[3].AlinAbrev = 'R';
            // ColInic places the value columns at fixed positions, 55 and 67, so that they line up
            // with the totals line.
            cols[3].ColInic = 55;
            
            cols[4] = new ColReport();
            cols[4].FieldName = "VALOR_AVERB";
            cols[4].Display = "AVERBADO";
            cols[4].Currency = true;
            cols[4].Tamanho = 12;
            cols[4].AlinAbrev = 'R';
            // 67 is 55 plus the 12 characters of EVENTO, and 55 itself is 11+14+30, the widths of
            // the three columns before it.
            cols[4].ColInic = 67;

            // This is the only report in the file that passes a title to the constructor. The
            // others pass an empty string and put everything in LinTitulo.
            RPMReport rel = new RPMReport("RELACAO DE NAO AVERBADOS", false);
            String strSit = "COMPETENCIA DA FOLHA: "+ com;
            rel.LinTitulo = new String[] { "EVENTO FIXO: " + nomEvent, strSit };
            rel.ContReg = true;
            // The last two columns are passed again as the columns to total, so the report ends
            // with sums of the fixed values and of the booked values.
            rel.relBasico(dtAux, cols, null, new ColReport[] { cols[3], cols[4] }, "");
            rel = null;
            cols = null;
            ds = null;
            // dtAux is disposed only after relBasico returns, so the report has finished with the
            // table by then.
            dtAux.Dispose();
            dtAux = null;
        }

        /// <summary>
        /// Prints the sector register from SETOR in description order under the VINCULOS title. It
        /// takes no prompts and prints no totals.
        /// </summary>
        public void impVinc()
        {
            // Sector codes of 999990 and above are left out of the list.
            String sql = "select CODIG_SETOR, DESCR_SETOR from SETOR where CODIG_SETOR < 999990 order by DESCR_SETOR";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            ColReport[] cols = new ColReport[2];
            cols[0] = new ColReport();
            cols[0].FieldName = "CODIG_SETOR";
            cols[0].Display = "CODIGO";
            cols[0].Tamanho = 10;
            cols[0].AlinAbrev = 'L';

            cols[1] = new ColReport();
            cols[1].FieldName = "DESCR_SETOR";
            cols[1].Display = "DESCRICAO";
            cols[1].Tamanho = 69;
            cols[1].AlinAbrev = 'L';
            
            RPMReport rel = new RPMReport("", false);
            rel.LinTitulo = new String[] { "RELACAO DOS VINCULOS", "" };
            // ContReg stays false for the plain register lists in this file and is set true for
            // the event and allowance lists.
            rel.ContReg = false;
            rel.relBasico(ds.Tables[0], cols, null, null, "");
            rel = null;
            cols = null;
            ds = null;
        }

        /// <summary>
        /// Prints the UNID_CONTROLE register in code order. The query selects every column, but
        /// relBasico is given only the code and description entries.
        /// </summary>
        public void impUC()
        {
            String sql = "select * from UNID_CONTROLE order by CODIG_CONTR";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            ColReport[] cols = new ColReport[2];
            cols[0] = new ColReport();
            cols[0].FieldName = "CODIG_CONTR";
            cols[0].Display = "CODIGO";
            cols[0].Tamanho = 10;
            cols[0].AlinAbrev = 'L';

            cols[1] = new ColReport();
            cols[1].FieldName = "DESCR_CONTR";
            cols[1].Display = "DESCRICAO";
            cols[1].Tamanho = 69;
            cols[1].AlinAbrev = 'L';
            

            RPMReport rel = new RPMReport("", false);
            rel.LinTitulo = new String[] { "RELACAO DAS UNIDADES DE CONTROLE", "" };
            rel.ContReg = false;
            rel.relBasico(ds.Tables[0], cols, null, null, "");
            rel = null;
            cols = null;
            ds = null;
        }

        /// <summary>
        /// Prints the UN_GESTORA register in code order, built the same way as the control unit
        /// list above.
        /// </summary>
        public void impUG()
        {
            String sql = "select * from UN_GESTORA order by CODIG_UNGES";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            ColReport[] cols = new ColReport[2];
            cols[0] = new ColReport();
            cols[0].FieldName = "CODIG_UNGES";
            cols[0].Display = "CODIGO";
            cols[0].Tamanho = 10;
            cols[0].AlinAbrev = 'L';

            cols[1] = new ColReport();
            cols[1].FieldName = "DESCR_UNGES";
            cols[1].Display = "DESCRICAO";
            cols[1].Tamanho = 69;
            cols[1].AlinAbrev = 'L';
            

            RPMReport rel = new RPMReport("", false);
            rel.LinTitulo = new String[] { "RELACAO DAS UNIDADES GESTORAS", "" };
            rel.ContReg = false;
            rel.relBasico(ds.Tables[0], cols, null, null, "");
            rel = null;
            cols = null;
            ds = null;
        }

        /// <summary>
        /// Prints the budget units with their managing unit. The left join keeps a unit whose
        /// GESTO_SECRE matches no UN_GESTORA row, and for that unit DESCR_UNGES comes back null.
        /// </summary>
        public void impUO()
        {
            String sql = "select SEC.CODIG_SECRE, SEC.DESCR_SECRE, UG.DESCR_UNGES, SEC.ORGAO_SECRE " +
                "from SECRETARIA SEC left join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES " +
                "order by SEC.DESCR_SECRE";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            // The widths 10+35+22+12 sum to 79. ORGAO_SECRE is right aligned like a number.
            ColReport[] cols = new ColReport[4];
            cols[0] = new ColReport();
            cols[0].FieldName = "CODIG_SECRE";
            cols[0].Display = "CODIGO";
            cols[0].Tamanho = 10;
            cols[0].AlinAbrev = 'L';

            cols[1] = new ColReport();
            cols[1].FieldName = "DESCR_SECRE";
            cols[1].Display = "DESCRICAO";
            cols[1].Tamanho = 35;
            cols[1].AlinAbrev = 'L';

            cols[2] = new ColReport();
            cols[2].FieldName = "DESCR_UNGES";
            cols[2].Display = "UN. GESTORA";
            cols[2].Tamanho = 22;
            cols[2].AlinAbrev = 'L';

            cols[3] = new ColReport();
            cols[3].FieldName = "ORGAO_SECRE";
            cols[3].Display = "ORGAO TCM";
            cols[3].Tamanho = 12;
            cols[3].AlinAbrev = 'R';

            RPMReport rel = new RPMReport("", false);
            rel.LinTitulo = new String[] { "RELACAO DAS UNIDADES ORCAMENTARIAS", "" };
            rel.ContReg = false;
            rel.relBasico(ds.Tables[0], cols, null, null, "");
            rel = null;
            cols = null;
            ds = null;
        }

        /// <summary>
        /// Prints the SECAO register in description order with the same two 10+69 columns as the
        /// other register lists.
        /// </summary>
        public void impSecao()
        {
            String sql = "select CODIG_SECAO, DESCR_SECAO from SECAO order by DESCR_SECAO";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            ColReport[] cols = new ColReport[2];
            cols[0] = new ColReport();
            cols[0].FieldName = "CODIG_SECAO";
            cols[0].Display = "CODIGO";
            cols[0].Tamanho = 10;
            cols[0].AlinAbrev = 'L';

            cols[1] = new ColReport();
            cols[1].FieldName = "DESCR_SECAO";
            cols[1].Display = "DESCRICAO";
            cols[1].Tamanho = 69;
            cols[1].AlinAbrev = 'L';

            RPMReport rel = new RPMReport("", false);
            rel.LinTitulo = new String[] { "RELACAO DOS SETORES/DEPARTAMENTOS", "" };
            rel.ContReg = false;
            rel.relBasico(ds.Tables[0], cols, null, null, "");
            rel = null;
            cols = null;
            ds = null;
        }

        /// <summary>
        /// Prints the CONVENIADO register in description order, using the same layout as the lists
        /// above.
        /// </summary>
        public void impConven()
        {
            String sql = "select CODIG_CONVE, DESCR_CONVE from CONVENIADO order by DESCR_CONVE";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            ColReport[] cols = new ColReport[2];
            cols[0] = new ColReport();
            cols[0].FieldName = "CODIG_CONVE";
            cols[0].Display = "CODIGO";
            cols[0].Tamanho = 10;
            cols[0].AlinAbrev = 'L';

            cols[1] = new ColReport();
            cols[1].FieldName = "DESCR_CONVE";
            cols[1].Display = "DESCRICAO";
            cols[1].Tamanho = 69;
            cols[1].AlinAbrev = 'L';


            RPMReport rel = new RPMReport("", false);
            rel.LinTitulo = new String[] { "RELACAO DOS CONVENIADOS", "" };
            rel.ContReg = false;
            rel.relBasico(ds.Tables[0], cols, null, null, "");
            rel = null;
            cols = null;
            ds = null;
        }

        /// <summary>
        /// Formats date cells for the admission, dismissal and birthday reports. Admission and
        /// dismissal dates print as dd/MM/yyyy, and birth dates print as dd/MM so the year is
        /// hidden. A value that fails to parse prints as 01/01/0001, or as 01/01. Other fields keep
        /// the text the report already produced.
        /// </summary>
        private void setTextData(ref String texto, String nomField, DataRow linTabl)
        {
            if (nomField.Equals("DTADM_SERVI") || nomField.Equals("DTDEM_SERVI"))
            {
                DateTime dt;
                DateTime.TryParse(linTabl[nomField].ToString(), out dt);
                texto = dt.ToString("dd/MM/yyyy");
            } else if (nomField.Equals("DTNAS_SERVI"))
            {
                DateTime dt;
                DateTime.TryParse(linTabl[nomField].ToString(), out dt);
                texto = dt.ToString("dd/MM");
            }
        }

        /// <summary>
        /// Lists employees admitted within a chosen period, grouped by budget unit. setTextData
        /// rewrites the admission date cells.
        /// </summary>
        public void impAdm(){
            // BETWEEN includes both limits, so admissions on Data1 and on Data2 both appear.
            Periodo per = utils.getPeriod("Informe o período da Admissão:");
            // This ExecBanco is used only for getFormDatSQL, which writes each date in the text
            // form the connected database expects. It is dropped once the SQL text is built.
            ExecBanco exc = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            String sql = "select SV.CODIG_VINCU, SV.DTADM_SERVI, S.NOMES_SERVI, SV.CODIG_EMPRE, SEC.DESCR_SECRE "+
                        "from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "+
                        "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE "+
                        "where SV.DTADM_SERVI between '" + exc.getFormDatSQL(per.Data1) +
                        "' and '" + exc.getFormDatSQL(per.Data2) + "'";
            sql += " order by SEC.DESCR_SECRE, S.NOMES_SERVI";
            exc = null;

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            // The printed columns take 12+52+15=79, without counting the two entries that feed the
            // group.
            ColReport[] cols = new ColReport[5];
            cols[0] = new ColReport();
            cols[0].FieldName = "CODIG_VINCU";
            cols[0].Display = "MATRICULA";
            cols[0].Tamanho = 12;
            cols[0].AlinAbrev = 'L';

            cols[1] = new ColReport();
            cols[1].FieldName = "NOMES_SERVI";
            cols[1].Display = "NOME";
            cols[1].Tamanho = 52;
            cols[1].AlinAbrev = 'L';

            cols[2] = new ColReport();
            cols[2].FieldName = "DTADM_SERVI";
            cols[2].Display = "ADMISSAO";
            cols[2].Tamanho = 15;
            cols[2].AlinAbrev = 'R';

            cols[3] = new ColReport();
            cols[3].FieldName = "CODIG_EMPRE";
            cols[3].Display = "CODIG_EMPRE";
            cols[3].Tamanho = 3;
            cols[3].AlinAbrev = 'L';

            cols[4] = new ColReport();
            cols[4].FieldName = "DESCR_SECRE";
            cols[4].Display = "SECRETARIA";
            cols[4].Tamanho = 35;
            cols[4].AlinAbrev = 'L';

            // The report is grouped by CODIG_EMPRE with the unit name as the subtitle. It relies
            // on the SQL ordering by DESCR_SECRE so that each unit's rows stay together.
            Grupo grp = new Grupo();
            grp.CpoCodig = cols[3];
            grp.CpoDescr = cols[4];
            grp.SubTitDesc = "SECRETARIA: ";
            grp.NovPagFim = false;

            RPMReport rel = new RPMReport("", false);
            // setTextData replaces the text of each ADMISSAO cell with dd/MM/yyyy as the report
            // prints it.
            rel.getText += new RPMReport.getTextEventHandler(setTextData);
            // The period line reuses the same Data1 and Data2 that bound the query, so the title
            // always matches the filter.
            rel.LinTitulo = new String[] { "FUNCIONARIOS ADMITIDOS POR SECRETARIA", "Periodo: "+per.Data1.ToString("dd/MM/yyyy") +" - "+per.Data2.ToString("dd/MM/yyyy"), "" };
            rel.ContReg = false;
            rel.relBasico(ds.Tables[0], cols, grp, null, "");
            rel = null;
            grp = null;
            cols = null;
            ds = null;
            per = null;
        }

        /// <summary>
        /// Mirrors impAdm for dismissal dates, with the same columns, grouping and formatting
        /// handler. The only changes are the date field and the extra status condition.
        /// </summary>
        public void impDemit()
        {
            Periodo per = utils.getPeriod("Informe o período da Demissão:");
            ExecBanco exc = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            String sql = "select SV.CODIG_VINCU, SV.DTDEM_SERVI, S.NOMES_SERVI, SV.CODIG_EMPRE, SEC.DESCR_SECRE "+
                        "from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "+
                        "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE "+
                        "where SV.DTDEM_SERVI between '" + exc.getFormDatSQL(per.Data1) +
                        "' and '" + exc.getFormDatSQL(per.Data2) + "'";
            // Only rows whose status is '2' are listed, in addition to having a dismissal date
            // inside the period.
            sql += " and SV.SITUA_SERVI = '2' order by SEC.DESCR_SECRE, S.NOMES_SERVI";
            exc = null;

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            ColReport[] cols = new ColReport[5];
            cols[0] = new ColReport();
            cols[0].FieldName = "CODIG_VINCU";
            cols[0].Display = "MATRICULA";
            cols[0].Tamanho = 12;
            cols[0].AlinAbrev = 'L';

            cols[1] = new ColReport();
            cols[1].FieldName = "NOMES_SERVI";
            cols[1].Display = "NOME";
            cols[1].Tamanho = 52;
            cols[1].AlinAbrev = 'L';

            cols[2] = new ColReport();
            cols[2].FieldName = "DTDEM_SERVI";
            cols[2].Display = "DEMISSAO";
            cols[2].Tamanho = 15;
            cols[2].AlinAbrev = 'R';

            cols[3] = new ColReport();
            cols[3].FieldName = "CODIG_EMPRE";
            cols[3].Display = "CODIG_EMPRE";
            cols[3].Tamanho = 3;
            cols[3].AlinAbrev = 'L';

            cols[4] = new ColReport();
            cols[4].FieldName = "DESCR_SECRE";
            cols[4].Display = "SECRETARIA";
            cols[4].Tamanho = 35;
            cols[4].AlinAbrev = 'L';

            // The group uses the same code and description pair as impAdm, so a unit's header
            // prints each time CODIG_EMPRE changes in the sorted rows.
            Grupo grp = new Grupo();
            grp.CpoCodig = cols[3];
            grp.CpoDescr = cols[4];
            grp.SubTitDesc = "SECRETARIA: ";
            grp.NovPagFim = false;

            RPMReport rel = new RPMReport("", false);
            // setTextData turns each DEMISSAO cell into dd/MM/yyyy.
            rel.getText += new RPMReport.getTextEventHandler(setTextData);
            rel.LinTitulo = new String[] { "FUNCIONARIOS DEMITIDOS POR SECRETARIA", "Periodo: " + per.Data1.ToString("dd/MM/yyyy") + " - " + per.Data2.ToString("dd/MM/yyyy"), "" };
            rel.ContReg = false;
            rel.relBasico(ds.Tables[0], cols, grp, null, "");
            rel = null;
            grp = null;
            cols = null;
            ds = null;
            per = null;
        }

        /// <summary>
        /// Lists active employees (status '1') born in a chosen month. With paraArq false it prints
        /// a report grouped by budget unit. With paraArq true it writes a spreadsheet that also
        /// carries sector and address, then opens it.
        /// </summary>
        public void impAniv(Boolean paraArq)
        {
            ExecBanco exc = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // The default answer is the month of Funcao.getData(exc) in MM form. The answer feeds
            // both the date built below and, through Funcao.soNumero, the month filter.
            String com = utils.inputQuery("Informe o mês para exibição:", Funcao.getData(exc).ToString("MM"), false);
            // A blank month cancels the report. Only the blank case is checked here.
            if (com.Trim().Equals("")) return;

            // The year 1900 is used only to build a date in the chosen month. This date feeds the
            // month name in the title and the lower bound of the non-Oracle, non-Firebird filter.
            DateTime dt1 = Funcoes.StrToDate("01/" + com + "/1900");
            DateTime dt2 = DateTime.Now;

            String sql = "select SV.CODIG_VINCU, S.DTNAS_SERVI, S.NOMES_SERVI, "+
                        "SV.CODIG_EMPRE, SEC.DESCR_SECRE, SV.SETOR_LIVRE, S.LOGRA_SERVI, S.NRRES_SERVI, S.BAIRR_SERVI "+
                        "from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "+
                        "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE";
            // Oracle and Firebird filter on the month of birth alone, whatever the year, and sort
            // by day within each unit. Other databases use a date range from 1900 up to today
            // instead, sorted by the full birth date.
            if (infoBD.ObjConexao.BancoDados == Conexao.Banco.Oracle || infoBD.ObjConexao.BancoDados == Conexao.Banco.Firebird)
                sql += " where (extract(month from S.DTNAS_SERVI) = '" + Funcao.soNumero(com) +
                "') and SV.SITUA_SERVI = '1' order by SEC.DESCR_SECRE, extract(day from S.DTNAS_SERVI), S.NOMES_SERVI";
            else
                sql += " where SV.DTNAS_SERVI between '" + exc.getFormDatSQL(dt1) + "' and '" + exc.getFormDatSQL(dt2) + "' and SV.SITUA_SERVI = '1' "+
                "order by SEC.DESCR_SECRE, S.DTNAS_SERVI, S.NOMES_SERVI";
            exc = null;

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            
            // Both branches read the same query result, and only the output differs.
            if (paraArq)
            {
                // The export table collects each employee as text under its own column names,
                // independent of the report columns below.
                DataTable dtAux = new DataTable();
                dtAux.Columns.Add("SECRETARIA");
                dtAux.Columns.Add("SETOR_LIVRE");
                dtAux.Columns.Add("ANIVERSARIO");
                dtAux.Columns.Add("MATRICULA");
                dtAux.Columns.Add("NOME");
                dtAux.Columns.Add("ENDERECO_SERVIDOR");
                DataRow linDados;
                foreach (DataRow lin in ds.Tables[0].Rows)
                {
                    linDados = dtAux.NewRow();
                    linDados["SECRETARIA"] = lin["DESCR_SECRE"].ToString();
                    linDados["SETOR_LIVRE"] = lin["SETOR_LIVRE"].ToString();
                    // The export shows only day and month of birth, matching the dd/MM used in the
                    // printed version.
                    linDados["ANIVERSARIO"] = Funcoes.StrToDate(lin ["DTNAS_SERVI"].ToString()).ToString("dd/MM");
                    linDados["MATRICULA"] = lin["CODIG_VINCU"].ToString();
	                linDados["NOME"] = lin["NOMES_SERVI"].ToString();
                    // The address is joined as street, number and district in the form "street,
                    // number - district". An empty part still leaves its separator, so a missing
                    // number gives "street,  - district".
                    linDados["ENDERECO_SERVIDOR"] = lin["LOGRA_SERVI"].ToString() + ", "+ lin["NRRES_SERVI"].ToString() +" - "+ lin["BAIRR_SERVI"].ToString();
                    dtAux.Rows.Add(linDados);
                }

                // The spreadsheet is written to the application folder under a fixed name, so each
                // export replaces the previous file before it is opened.
                String strArq = Application.StartupPath + @"\Aniversariantes.xls";
                ModelPers.getExcelTbl(dtAux, strArq, true, "");
                dtAux.Dispose();
                dtAux = null;
                linDados = null;
                // The file is opened only after getExcelTbl has returned and the temporary table
                // is released.
                utils.abreArquiv(strArq);
            }
            else
            {
                // ANIVERSARIO, MATRICULA and NOME take 15+12+52=79. The last two entries feed the
                // group.
                ColReport[] cols = new ColReport[5];
                cols[0] = new ColReport();
                cols[0].FieldName = "DTNAS_SERVI";
                cols[0].Display = "ANIVERSARIO";
                cols[0].Tamanho = 15;
                cols[0].AlinAbrev = 'L';

                cols[1] = new ColReport();
                cols[1].FieldName = "CODIG_VINCU";
                cols[1].Display = "MATRICULA";
                cols[1].Tamanho = 12;
                cols[1].AlinAbrev = 'L';

                cols[2] = new ColReport();
                cols[2].FieldName = "NOMES_SERVI";
                cols[2].Display = "NOME";
                cols[2].Tamanho = 52;
                cols[2].AlinAbrev = 'L';

                cols[3] = new ColReport();
                cols[3].FieldName = "CODIG_EMPRE";
                cols[3].Display = "CODIG_EMPRE";
                cols[3].Tamanho = 3;
                cols[3].AlinAbrev = 'L';

                cols[4] = new ColReport();
                cols[4].FieldName = "DESCR_SECRE";
                cols[4].Display = "SECRETARIA";
                cols[4].Tamanho = 35;
                cols[4].AlinAbrev = 'L';

                Grupo grp = new Grupo();
                grp.CpoCodig = cols[3];
                grp.CpoDescr = cols[4];
                grp.SubTitDesc = "SECRETARIA: ";
                grp.NovPagFim = false;

                RPMReport rel = new RPMReport("", false);
                // setTextData prints DTNAS_SERVI as dd/MM in this report.
                rel.getText += new RPMReport.getTextEventHandler(setTextData);
                // The month name is taken from dt1, so it follows the month typed in rather than
                // today's date, and it is upper-cased with accents removed before printing.
                rel.LinTitulo = new String[] { "LISTA DE ANIVERSARIANTES POR SECRETARIA", 
                    "Mes: " + Funcao.RemoveAcento(dt1.ToString("MMMM").ToUpper()) + ".", "" };
                rel.ContReg = false;
                rel.relBasico(ds.Tables[0], cols, grp, null, "");
                rel = null;
                grp = null;
                cols = null;
            }
            
            // The DataSet is disposed here because both branches use it; it must not be disposed
            // inside either branch.
            ds.Dispose();
            ds = null;
        }

        /// <summary>
        /// Formats the allowance report. Its three date fields print as dd/MM/yyyy, and the
        /// allowance code is zero-padded to 5 digits, so 42 prints as 00042.
        /// </summary>
        private void setTextDiaFc(ref String texto, String nomField, DataRow linTabl)
        {
            if (nomField.Equals("DATAS_PORTA") || nomField.Equals("INICI_PORTA") || nomField.Equals("FINAL_PORTA"))
            {
                DateTime dt;
                DateTime.TryParse(linTabl[nomField].ToString(), out dt);
                texto = dt.ToString("dd/MM/yyyy");
            }
            else if (nomField.Equals("CODIG_PORTA"))
                texto = linTabl["CODIG_PORTA"].ToString().PadLeft(5, '0');
        }

        /// <summary>
        /// Lists the PORTARIA allowances of one employee in a chosen period. Each row carries its
        /// own TOTAL, and the report ends with their sum. The employee comes from the Servidor
        /// lookup, and the period is asked only after one is chosen.
        /// </summary>
        public void relDiarFunc()
        {
            Servidor objServ = new Servidor();
            objServ.Consultar("");
            // An empty registration means the employee lookup was cancelled, and nothing is
            // printed.
            if (!objServ.Matricula.Value.ToString().Equals(""))
            {
                Periodo per = utils.getPeriod("Informe o período:");

                // The employee is matched by CPF rather than by registration, so allowances from
                // every link held by that person are listed. Status '2' allowances are left out.
                // TOTAL is quantity times unit value; for example, 3 days at 120.00 gives 360.00.
                String sql = "select P.CODIG_PORTA, P.DATAS_PORTA, P.QUANT_PORTA, P.INICI_PORTA, "+
                    "P.FINAL_PORTA, P.DESTI_PORTA, (P.QUANT_PORTA*P.VALOR_PORTA) as TOTAL "+
                    "from PORTARIA P "+
                    "join SERVI_VINCU SV on P.CODIG_VINCU = SV.CODIG_VINCU "+
                    "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "+
                    "where P.SITUA_PORTA <> '2' and S.CPF_SERVI = '" + objServ.Cpf.Value.ToString() +
                    "' and P.DATAS_PORTA  between '" + objServ.ExecBco.getFormDatSQL(per.Data1) + 
                    "' and '" + objServ.ExecBco.getFormDatSQL(per.Data2) + "' order by P.DATAS_PORTA";

                DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                // The widths 6+11+5+11+11+23+12 sum to 79.
                ColReport[] cols = new ColReport[7];
                cols[0] = new ColReport();
                cols[0].FieldName = "CODIG_PORTA";
                cols[0].Display = "COD";
                cols[0].Tamanho = 6;
                cols[0].AlinAbrev = 'L';

                cols[1] = new ColReport();
                cols[1].FieldName = "DATAS_PORTA";
                cols[1].Display = "DATA";
                cols[1].Tamanho = 11;
                cols[1].AlinAbrev = 'L';

                cols[2] = new ColReport();
                cols[2].FieldName = "QUANT_PORTA";
                cols[2].Display = "QTDE";
                cols[2].Tamanho = 5;
                cols[2].AlinAbrev = 'C';

                cols[3] = new ColReport();
                cols[3].FieldName = "INICI_PORTA";
                cols[3].Display = "DT.INICIAL";
                cols[3].Tamanho = 11;
                cols[3].AlinAbrev = 'L';

                cols[4] = new ColReport();
                cols[4].FieldName = "FINAL_PORTA";
                cols[4].Display = "DT.FINAL";
                cols[4].Tamanho = 11;
                cols[4].AlinAbrev = 'L';

                cols[5] = new ColReport();
                cols[5].FieldName = "DESTI_PORTA";
                cols[5].Display = "DESTINO";
                cols[5].Tamanho = 23;
                cols[5].AlinAbrev = 'L';

                cols[6] = new ColReport();
                cols[6].FieldName = "TOTAL";
                cols[6].Display = "TOTAL";
                cols[6].Tamanho = 12;
                cols[6].AlinAbrev = 'R';
                cols[6].Currency = true;
                // 67 is 6+11+5+11+11+23, the combined widths of the six columns before TOTAL.
                cols[6].ColInic = 67;

                RPMReport rel = new RPMReport("", false);
                // setTextDiaFc rewrites the three date columns and zero-pads the code as each cell
                // prints.
                rel.getText += new RPMReport.getTextEventHandler(setTextDiaFc);
                // The title shortens the period to dd/MM/yy, while the date columns print the full
                // year.
                rel.LinTitulo = new String[] { "RELACAO DE DIARIAS POR FUNCIONARIO", 
                    "FUNC.: "+ objServ.Nome.Value.ToString()+" - Periodo: "+per.Data1.ToString("dd/MM/yy")+"-"+per.Data2.ToString("dd/MM/yy"), "" };
                rel.ContReg = true;
                // Only the TOTAL column is summed at the end of the report.
                rel.relBasico(ds.Tables[0], cols, null, new ColReport[] { cols[6] }, "");
                rel = null;
                cols = null;
                ds = null;
            }
            objServ = null;
        }
    }
}
