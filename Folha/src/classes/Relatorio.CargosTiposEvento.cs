/*
 * Builds four listing reports for the payroll module: employees by position, positions in three
 * variants, event types, and the incidence flags of event types. Apart from the progression-table
 * option of impCarg, each public method reads rows with infoBD.ObjConexao.getDataSet on the shared
 * infoBD.Conn. It then describes the printed columns with ColReport objects and passes the table
 * to RPMReport.relBasico, sometimes with a Grupo for sectioned output. Choices come from frmOpcoes
 * and frmOpcoes3 radio dialogs and from utils.inputQuery prompts for an MM/yyyy competence. The
 * competence is checked by prefixing "01/" and calling Funcao.valData. The two private getText
 * handlers rewrite cell text while RPMReport prints, so stored codes appear as words or S/N marks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;
using comum;
using Folha.forms;

namespace Folha.classes
{
    public partial class Relatorio
    {
        /// <summary>
        /// Emite relatorio de funcionario por cargo
        /// </summary>
        public void impFuncCarg()
        {
            // The captions of the two radio options are replaced below. Only DialogResult.OK leads
            // to a report, and the dialog is disposed at the end of the method.
            frmOpcoes frmX = new frmOpcoes();

            frmX.rbOpcao_1.Text = "Utilizar dados do cadastro atual";
            frmX.rbOpcao_2.Text = "Utilizar dados de uma competência processada";
            if (frmX.ShowDialog() == DialogResult.OK)
            {
                // Default source is the current register: one row per CODIG_VINCU whose
                // SITUA_SERVI is not 2, joined to its position, sector and salary history.
                // max(CS.VALOR_SALAR) is the largest salary value recorded for the position, not
                // the value valid at a given date.
                string sqlm = "select SV.CODIG_VINCU, S.NOMES_SERVI, SV.FUNCA_SERVI, FC.DESCR_CARGO, ST.DESCR_SETOR, max(CS.VALOR_SALAR) as VALOR_CARGO, max(CS.INICI_SALAR) "
                            + "from servi_vincu SV "
                            + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                            + "join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO "
                            + "join CARGO_SALARIO CS on FC.CODIG_CARGO = CS.CODIG_CARGO "
                            + "join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR "
                            + "where SV.SITUA_SERVI <> 2 "
                            + "group by SV.CODIG_VINCU, S.NOMES_SERVI, SV.FUNCA_SERVI, FC.DESCR_CARGO, ST.DESCR_SETOR order by FC.DESCR_CARGO, S.NOMES_SERVI";
                string strComp = "";

                if (frmX.rbOpcao_2.Checked)
                {
                    // Suggests the current month. An answer such as "03/2024" is checked as
                    // "01/03/2024", and an invalid entry leaves the method before anything is
                    // queried.
                    strComp = DateTime.Now.ToString("MM/yyyy");
                    strComp = utils.inputQuery("Informe a competência da Folha Processada:", strComp, false);
                    if (!Funcao.valData("01/" + strComp)) return;

                    // Processed-competence source: function and sector come from RESUMO_FOLHA of
                    // payrolls with TIPO_FOLHA '1', SUBTP_FOLHA '1' and MES_FOLHA equal to the
                    // competence passed through Funcao.soNumero. Employees therefore appear as
                    // they were in that payroll, not as registered now. The value is concatenated
                    // straight into the SQL text.
                    sqlm = "select RF.CODIG_VINCU, S.NOMES_SERVI, RF.FUNCA_SERVI, FC.DESCR_CARGO, ST.DESCR_SETOR, max(CS.VALOR_SALAR) as VALOR_CARGO, max(CS.INICI_SALAR) "
                         + "from servi_vincu SV "
                         + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                         + "join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU "
                         + "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR "
                         + "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA "
                         + "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO "
                         + "join CARGO_SALARIO CS on FC.CODIG_CARGO = CS.CODIG_CARGO "
                         + "where F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(strComp) + "' "
                         + "group by RF.CODIG_VINCU, S.NOMES_SERVI, RF.FUNCA_SERVI, FC.DESCR_CARGO, ST.DESCR_SETOR order by FC.DESCR_CARGO, S.NOMES_SERVI";
                }
                // Both queries return the same column names, CODIG_VINCU, FUNCA_SERVI and so on,
                // so one column layout serves either source.
                DataSet ds = infoBD.ObjConexao.getDataSet(sqlm, ref infoBD.Conn);
                ColReport[] cols = new ColReport[6];

                cols[0] = new ColReport();
                cols[0].FieldName = "CODIG_VINCU";
                cols[0].Display = "MATRICULA";
                cols[0].Tamanho = 12;
                cols[0].AlinAbrev = 'L';

                cols[1] = new ColReport();
                cols[1].FieldName = "NOMES_SERVI";
                cols[1].Display = "FUNCIONARIO";
                cols[1].Tamanho = 37;
                cols[1].AlinAbrev = 'L';

                cols[2] = new ColReport();
                cols[2].FieldName = "DESCR_SETOR";
                cols[2].Display = "SIT. FUNCIONAL";
                cols[2].Tamanho = 15;
                cols[2].AlinAbrev = 'L';

                cols[3] = new ColReport();
                cols[3].FieldName = "VALOR_CARGO";
                cols[3].Display = "VALOR CARGO";
                cols[3].Tamanho = 15;
                cols[3].AlinAbrev = 'R';
                cols[3].Currency = true;
                cols[3].ColInic = 64;

                cols[4] = new ColReport();
                cols[4].FieldName = "FUNCA_SERVI";
                cols[4].Display = "FUNCAO";
                cols[4].Tamanho = 5;
                cols[4].AlinAbrev = 'L';

                cols[5] = new ColReport();
                cols[5].FieldName = "DESCR_CARGO";
                cols[5].Display = "DESCRICAO";
                cols[5].Tamanho = 30;
                cols[5].AlinAbrev = 'L';

                // Sections are keyed on FUNCA_SERVI with DESCR_CARGO as caption. Rows of one
                // function arrive together because the query orders by DESCR_CARGO before the
                // employee name.
                Grupo vGrupo = new Grupo();
                vGrupo.CpoCodig = cols[4];
                vGrupo.CpoDescr = cols[5];
                vGrupo.SubTitDesc = "FUNCAO: ";
                vGrupo.NovPagFim = false;

                RPMReport rpm = new RPMReport("", false);
                rpm.LinTitulo = new string[] { "RELACAO DE FUNCIONARIOS POR CARGO", "", "" };
                rpm.ContReg = false;

                // Besides the Grupo, cols[3] (VALOR_CARGO) is passed alone as the fourth argument
                // of relBasico.
                rpm.relBasico(ds.Tables[0], cols, vGrupo, new ColReport[] { cols[3] }, "");

                rpm = null;
                vGrupo = null;
                cols = null;
                ds = null;
            }

            frmX.Dispose();
        }

        /// <summary>
        /// Emite relatorio de cargo
        /// </summary>
        public void impCarg()
        {
            // Option 1 lists the register, option 2 groups positions by budget unit (CODIG_EMPRE),
            // and option 3 delegates to the progression-table print.
            frmOpcoes3 frmX = new frmOpcoes3();

            frmX.rbOpcao_1.Text = "Relação cadastral dos cargos";
            frmX.rbOpcao_2.Text = "Relação dos cargos agrupados por Unidade Orçamentária";
            frmX.rbOpcao_3.Text = "Relação dos cargos da Tabela Progressiva consultada";
            
            if (frmX.ShowDialog() == DialogResult.OK)
            {
                // Progressao.Consultar lets a table be chosen. Printing goes to
                // frmProgressao.impCargByProg only when Funcao.chavNula reports the key as not
                // null. The method then returns without asking for a competence.
                if (frmX.rbOpcao_3.Checked)
                {
                    Progressao vProg = new Progressao();
                    vProg.Consultar("");
                    if (!Funcao.chavNula(vProg)) frmProgressao.impCargByProg(vProg);
                    vProg = null;
                    frmX.Dispose();
                    return;
                }

                // This second dialog decides whether dsF is built to restrict the listing to
                // functions used in the last payroll. Cancelling it abandons the report.
                bool utilFiltro = false;
                frmOpcoes frmX2 = new frmOpcoes();
                frmX2.rbOpcao_1.Text = "Relacionar todos os cargos ativos do cadastro";
                frmX2.rbOpcao_2.Text = "Apenas funções utilizadas na última folha normal";
                if (frmX2.ShowDialog() == DialogResult.OK)
                {
                    if (frmX2.rbOpcao_2.Checked) utilFiltro = true;
                }
                else return;

                DataSet dsF = null;
                string sqlm = "";

                DataSet ds = null;
                // Finds the latest DATA_FOLHA among payrolls with TIPO_FOLHA '1' and SUBTP_FOLHA
                // '1'. If there is no row or the value is blank, datAux stays empty, dsF stays
                // null, and the report prints without the filter.
                if (utilFiltro)
                {
                    string datAux = "";
                    sqlm = "select max(DATA_FOLHA) from FOLHA where TIPO_FOLHA = '1' and SUBTP_FOLHA = '1'";
                    ds = infoBD.ObjConexao.getDataSet(sqlm, ref infoBD.Conn);
                    if (ds.Tables[0].Rows.Count > 0)
                        if (!ds.Tables[0].Rows[0][0].ToString().Trim().Equals(""))
                        {
                            DateTime dataAux = Funcoes.StrToDate(ds.Tables[0].Rows[0][0].ToString());
                            datAux = dataAux.ToString("MM/yyyy");
                        }
                    ds.Dispose(); ds = null;

                    if (!datAux.Equals(""))
                    {
                        // Collects the distinct FUNCA_SERVI codes of that month's RESUMO_FOLHA.
                        // Later, frmExibFuncFil.ajustTblTempor matches them against CODIG_CARGO of
                        // the report table.
                        sqlm = "select RF.FUNCA_SERVI from RESUMO_FOLHA RF "
                             + "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA "
                             + "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO "
                             + "where F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(datAux) + "' group by RF.FUNCA_SERVI";

                        dsF = infoBD.ObjConexao.getDataSet(sqlm, ref infoBD.Conn);
                    }
                }

                // This competence drives every salary lookup. For "03/2024" the next lines build
                // 01/03/2024, add one month to reach 01/04/2024, and step back a day to
                // 31/03/2024, the last day of the month.
                string aux1 = utils.inputQuery("Informe a competência para o valor do cargo:", DateTime.Now.ToString("MM/yyyy"), false);
                if (!Funcao.valData("01/" + aux1)) return;

                DateTime competencia = Funcoes.StrToDate("01/" + aux1);
                competencia = competencia.AddMonths(1);
                competencia = competencia.AddDays(-1);
                // At this point vObjCar only supplies ExecBco.getFormDatSQL to format the
                // competence date for SQL. Later loops replace it with fresh Cargo objects.
                Cargo vObjCar = new Cargo();

                double vlrMinimo = 0;
                SalMinimo vObjSal = new SalMinimo();
                // vlrMinimo comes from getSalMinino at the end of the competence month. Both
                // listings use it as the floor for VALOR_CARGO.
                vlrMinimo = vObjSal.getSalMinino(competencia);
                vObjSal = null;

                ColReport[] cols;
                RPMReport rpm;

                if (frmX.rbOpcao_1.Checked)
                {
                    // The left join keeps active positions (ATIVO_CARGO not '2', code not
                    // '999999') even when they have no salary row up to the competence end date.
                    // Their VALOR_CARGO and MAIOR_DATA come back null and are filled later.
                    sqlm = "select C.CODIG_CARGO, C.DESCR_CARGO, C.QTDES_CARGO, max(CS.VALOR_SALAR) as VALOR_CARGO, max(CS.INICI_SALAR) as MAIOR_DATA "
                         + "from CARGO C "
                         + "left join CARGO_SALARIO CS on C.CODIG_CARGO = CS.CODIG_CARGO and CS.INICI_SALAR <= '" + 
                                                                                 vObjCar.ExecBco.getFormDatSQL(competencia) + "' " +
                         "where ATIVO_CARGO <> '2' and C.CODIG_CARGO <> '999999' group by C.CODIG_CARGO, C.DESCR_CARGO, C.QTDES_CARGO order by C.DESCR_CARGO";
                    ds = infoBD.ObjConexao.getDataSet(sqlm, ref infoBD.Conn);

                    // The added columns carry the level breakdown. VALOR_NIVEL is typed double
                    // because it is the secondary sort key that orders each position's caption,
                    // level and closing rows numerically.
                    ds.Tables[0].Columns.Add("DESCR_NIVEL");
                    ds.Tables[0].Columns.Add("VALOR_NIVEL", typeof(double));
                    ds.Tables[0].Columns.Add("QTDE_UTIL");

                    // Each long loop is wrapped in inicParada/finalParada, with cancParada called
                    // per row and given the row count.
                    utils.inicParada("Aguarde, avaliando faixas salariais...");

                    // Loads every position's level salaries, ordered by position and by each
                    // level's latest salary date. The Select below returns one position's levels
                    // in that order.
                    sqlm = "select CN.CODIG_CARGO,  N.CODIG_NIVEL, N.DESCR_NIVEL, max(NS.VALOR_SALAR) as VALOR_NIVEL, max(NS.INICI_SALAR) as MAIOR_DATA "
                      + "from NIVEL N join NIVEL_SALARIO NS on N.CODIG_NIVEL = NS.CODIG_NIVEL "
                      + "join CARGO_NIVEL CN on N.CODIG_NIVEL = CN.CODIG_NIVEL group by CN.CODIG_CARGO, N.CODIG_NIVEL, N.DESCR_NIVEL "
                      + "order by CN.CODIG_CARGO, max(NS.INICI_SALAR)";
                    DataSet dsNivSal = infoBD.ObjConexao.getDataSet(sqlm, ref infoBD.Conn);

                    DataRow[] rows;
                    DataRow vLinCarg, vLinNovo;
                    // lista records processed position codes as "|5|12|". Each position is
                    // expanded once even though dsNivSal has one row per level, and codes not
                    // above zero are skipped.
                    string lista = "|";
                    int qtdAcum = 0;
                    int qtdVagas = 0;
                    
                    foreach (DataRow vLin in dsNivSal.Tables[0].Rows)
                    {
                        utils.cancParada(dsNivSal.Tables[0].Rows.Count, false);
                        qtdVagas = 0;
                        if (!lista.Contains("|" + vLin["CODIG_CARGO"].ToString() + "|") && Funcoes.StrToInt(vLin["CODIG_CARGO"].ToString()) > 0)
                        {
                            // qtdVagas is the position's total use with no level or unit filter.
                            // It is compared with the per-level sum when the closing row is built.
                            qtdVagas = Cargo.getQtdUtil(Funcoes.StrToInt(vLin["CODIG_CARGO"].ToString()), 0, 0, false);

                            rows = dsNivSal.Tables[0].Select("CODIG_CARGO = '" + vLin["CODIG_CARGO"].ToString() + "'");
                            vLinCarg = utils.getLinhaTBL(ds.Tables[0], "CODIG_CARGO", vLin["CODIG_CARGO"].ToString());
                            if (vLinCarg != null)
                                if (rows.Length > 0)
                                {
                                    qtdAcum = 0;
                                    // Runs rows.Length + 1 times: one copy of the position row per
                                    // level, then one extra closing row. Every copy starts from
                                    // all columns of the original position row.
                                    for (int ini = 0; ini <= rows.Length; ini++)
                                    {
                                        vLinNovo = ds.Tables[0].NewRow();
                                        foreach (DataColumn vCol in ds.Tables[0].Columns)
                                            vLinNovo[vCol.ColumnName] = vLinCarg[vCol.ColumnName];

                                        if (ini < rows.Length)
                                        {
                                            // A level row shows the level's value in VALOR_CARGO
                                            // and that level's own use count, and the count is
                                            // added to qtdAcum.
                                            vLinNovo["DESCR_NIVEL"] = rows[ini]["DESCR_NIVEL"].ToString();
                                            vLinNovo["MAIOR_DATA"] = rows[ini]["MAIOR_DATA"].ToString();
                                            vLinNovo["VALOR_NIVEL"] = rows[ini]["VALOR_NIVEL"].ToString();
                                            vLinNovo["VALOR_CARGO"] = rows[ini]["VALOR_NIVEL"].ToString();
                                            vLinNovo["QTDE_UTIL"] = Cargo.getQtdUtil(Funcoes.StrToInt(vLin["CODIG_CARGO"].ToString()), Funcoes.StrToInt(rows[ini]["CODIG_NIVEL"].ToString()), 0, false);
                                            qtdAcum += Funcoes.StrToInt(vLinNovo["QTDE_UTIL"].ToString());
                                        }
                                        else
                                        {
                                            vLinNovo["DESCR_NIVEL"] = "";
                                            // Example: 10 uses in total with levels counting 4 and
                                            // 3 gives qtdAcum 7. The closing row then reads "Sem
                                            // Nivel(3) Total geral >>>" with QTDE_UTIL 10. When
                                            // the levels cover every use, it reads "Total de vagas
                                            // utilizadas" with the summed count.
                                            if (qtdVagas > qtdAcum)
                                            {
                                                vLinNovo["DESCR_NIVEL"] = "Sem Nivel(" + (qtdVagas - qtdAcum).ToString() + ") Total geral >>>";
                                                qtdAcum = qtdVagas;
                                            }
                                            // The very large VALOR_NIVEL places the closing row
                                            // after every level row of the same position once the
                                            // view is sorted.
                                            vLinNovo["VALOR_NIVEL"] = "999999999999";
                                            vLinNovo["VALOR_CARGO"] = DBNull.Value;
                                            if (vLinNovo["DESCR_NIVEL"].ToString().Equals("")) vLinNovo["DESCR_NIVEL"] = "Total de vagas utilizadas";
                                            vLinNovo["QTDE_UTIL"] = qtdAcum.ToString();
                                        }
                                        ds.Tables[0].Rows.Add(vLinNovo);
                                    }
                                    // Setting -1 on the original row sorts it ahead of its levels.
                                    // Later this routes it to the branch that blanks its values,
                                    // leaving it as a caption line.
                                    vLinCarg["VALOR_NIVEL"] = "-1";
                                }
                            rows = null;
                            lista += vLin["CODIG_CARGO"].ToString() + "|";
                        }
                    }
                    dsNivSal.Dispose();
                    utils.finalParada();

                    // Runs after the expansion, so ajustTblTempor also sees the added level and
                    // closing rows.
                    if (dsF != null) frmExibFuncFil.ajustTblTempor(ds.Tables[0], dsF.Tables[0].DefaultView.ToTable(), "CODIG_CARGO", "FUNCA_SERVI");

                    utils.inicParada("Aguarde, montando o relatório...");
                    // Sorting by description and then VALOR_NIVEL yields, per position, the -1
                    // caption, its levels by ascending value, and then the closing row. Positions
                    // without levels keep a null VALOR_NIVEL.
                    ds.Tables[0].DefaultView.Sort = "DESCR_CARGO, VALOR_NIVEL";

                    // DefaultView.ToTable materialises the sorted order. Importing into a schema
                    // clone gives dtBkp in print order, so the source DataSet can be disposed.
                    DataTable dtBkp = ds.Tables[0].Clone();
                    foreach (DataRow vLin in ds.Tables[0].DefaultView.ToTable().Rows)
                    {
                        utils.cancParada(ds.Tables[0].Rows.Count, false);
                        dtBkp.ImportRow(vLin);
                    }
                    ds.Dispose();
                    utils.finalParada();

                    utils.inicParada("Aguarde, montando o relatório...");
                    bool linSpecial = false;
                    foreach (DataRow vLin in dtBkp.Rows)
                    {
                        utils.cancParada(dtBkp.Rows.Count, false);
                        linSpecial = false;
                        // An empty VALOR_NIVEL marks a position that received no level rows. Its
                        // gaps get defaults, such as MAIOR_DATA "01/01/2024" for a 2024
                        // competence, and with VALOR_NIVEL 0 it falls into the plain-position
                        // branch.
                        if (vLin["VALOR_NIVEL"].ToString().Equals(""))
                        {
                            vLin["VALOR_NIVEL"] = "0";
                            if (vLin["QTDES_CARGO"].ToString().Equals("")) vLin["QTDES_CARGO"] = "0";
                            if (vLin["MAIOR_DATA"].ToString().Equals("")) vLin["MAIOR_DATA"] = "01/01/" + competencia.Year.ToString();
                        }
                        // Level and closing rows lose their code and vacancy count and show their
                        // text indented five spaces under the position caption.
                        if (!vLin["DESCR_NIVEL"].ToString().Equals(""))
                        {
                            linSpecial = true;
                            vLin["CODIG_CARGO"] = DBNull.Value;
                            vLin["QTDES_CARGO"] = DBNull.Value;
                            vLin["DESCR_CARGO"] = "     " + vLin["DESCR_NIVEL"].ToString();
                        }
                        else if (Funcoes.StrToCurr(vLin["VALOR_NIVEL"].ToString()) >= 0)
                        {
                            if (Funcoes.StrToCurr(vLin["VALOR_CARGO"].ToString()) == 0)
                            {
                                vObjCar = new Cargo(); ;
                                vObjCar.setVlrObjChave();
                                vLin["VALOR_CARGO"] = vObjCar.getVlrCarg(Funcoes.StrToInt(vLin["CODIG_CARGO"].ToString()), competencia, false, true);
                                if (Funcoes.StrToCurr(vLin["VALOR_CARGO"].ToString()) < vlrMinimo)
                                    vLin["VALOR_CARGO"] = vlrMinimo.ToString();
                                vObjCar = null;
                            }
                            if (vLin["QTDE_UTIL"].ToString().Equals(""))
                                vLin["QTDE_UTIL"] = Cargo.getQtdUtil(Funcoes.StrToInt(vLin["CODIG_CARGO"].ToString()), 0, 0, true);
                        }
                        else
                        {
                            linSpecial = true;
                            vLin["VALOR_CARGO"] = DBNull.Value;
                            vLin["MAIOR_DATA"] = DBNull.Value;
                            vLin["VALOR_CARGO"] = DBNull.Value;
                            vLin["QTDE_UTIL"] = DBNull.Value;
                        }

                        // Caption, level and closing rows are excluded, so level values and blanks
                        // are never replaced by the floor.
                        if (!linSpecial)
                            if (Funcoes.StrToCurr(vLin["VALOR_CARGO"].ToString()) < vlrMinimo)
                                vLin["VALOR_CARGO"] = vlrMinimo.ToString();
                    }

                    cols = new ColReport[7];

                    cols[0] = new ColReport();
                    cols[0].FieldName = "CODIG_CARGO";
                    cols[0].Display = "CODIGO";
                    cols[0].Tamanho = 10;
                    cols[0].AlinAbrev = 'L';

                    cols[1] = new ColReport();
                    cols[1].FieldName = "DESCR_CARGO";
                    cols[1].Display = "DESCRICAO";
                    cols[1].Tamanho = 35;
                    cols[1].AlinAbrev = 'L';

                    cols[2] = new ColReport();
                    cols[2].FieldName = "QTDES_CARGO";
                    cols[2].Display = "VAGAS";
                    cols[2].Tamanho = 10;
                    cols[2].AlinAbrev = 'R';

                    cols[3] = new ColReport();
                    cols[3].FieldName = "QTDE_UTIL";
                    cols[3].Display = "QTD_UTIL";
                    cols[3].Tamanho = 10;
                    cols[3].AlinAbrev = 'R';

                    cols[4] = new ColReport();
                    cols[4].FieldName = "VALOR_CARGO";
                    cols[4].Display = "VALOR CARGO";
                    cols[4].Tamanho = 14;
                    cols[4].AlinAbrev = 'R';
                    cols[4].Currency = true;

                    rpm = new RPMReport("", false);
                    rpm.LinTitulo = new string[] { "RELACAO DE CARGOS DA INSTITUICAO", "" };
                    rpm.ContReg = false;
                    utils.finalParada();

                    rpm.relBasico(dtBkp, cols, null, null, "");

                    dtBkp.Dispose();
                }
                else
                {
                    utils.inicParada("Aguarde, montando o relatório...");

                    // Option 2 returns one row per position and CODIG_EMPRE taken from the
                    // SERVI_VINCU records holding that function. The inner joins drop positions
                    // nobody holds, and the RPM_SETOR left join leaves DESCR_SETOR null when
                    // CODIG_RPMST has no match. Ordering by unit feeds the Grupo below.
                    sqlm = "select C.CODIG_CARGO, C.DESCR_CARGO, C.QTDES_CARGO, SV.CODIG_EMPRE, SEC.DESCR_SECRE, RPMST.DESCR_SETOR, max(CS.VALOR_SALAR) as VALOR_CARGO, max(CS.INICI_SALAR) "
                            + "from CARGO C "
                            + "left join CARGO_SALARIO CS on C.CODIG_CARGO = CS.CODIG_CARGO and CS.INICI_SALAR <= '" + 
                                                                                vObjCar.ExecBco.getFormDatSQL(competencia) + "' " +
                            "join SERVI_VINCU SV on C.CODIG_CARGO = SV.FUNCA_SERVI "
                            + "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE "
                            + "left join RPM_SETOR RPMST on C.CODIG_RPMST = RPMST.CODIG_SETOR "
                            + "where ATIVO_CARGO <> '2' and C.CODIG_CARGO <> '999999' "
                            + "group by C.CODIG_CARGO, C.DESCR_CARGO, C.QTDES_CARGO, SV.CODIG_EMPRE, SEC.DESCR_SECRE, RPMST.DESCR_SETOR "
                            + "order by SV.CODIG_EMPRE, C.DESCR_CARGO";
                    ds = infoBD.ObjConexao.getDataSet(sqlm, ref infoBD.Conn);

                    ds.Tables[0].Columns.Add("QTDE_UTIL");

                    foreach (DataRow vLin in ds.Tables[0].Rows)
                    {
                        utils.cancParada(ds.Tables[0].Rows.Count, false);
                        // Applies the same salary fallback and minimum floor as the register
                        // listing.
                        if (Funcoes.StrToCurr(vLin["VALOR_CARGO"].ToString()) == 0)
                        {
                            vObjCar = new Cargo(); ;
                            vObjCar.setVlrObjChave();
                            vLin["VALOR_CARGO"] = vObjCar.getVlrCarg(Funcoes.StrToInt(vLin["CODIG_CARGO"].ToString()), competencia, false, true);
                            if (Funcoes.StrToCurr(vLin["VALOR_CARGO"].ToString()) < vlrMinimo)
                                vLin["VALOR_CARGO"] = vlrMinimo.ToString();
                            vObjCar = null;
                        }
                        if (vLin["QTDES_CARGO"].ToString().Equals("")) vLin["QTDES_CARGO"] = "0";
                        // The use count is restricted to this position and this unit through the
                        // CODIG_EMPRE argument. StrToIntDef turns unparsable codes into 0.
                        vLin["QTDE_UTIL"] = Cargo.getQtdUtil(Funcoes.StrToIntDef(vLin["CODIG_CARGO"].ToString(), 0), 0, Funcoes.StrToIntDef(vLin["CODIG_EMPRE"].ToString(), 0), true);

                        // VALOR_CARGO becomes the cost of the occupied posts: 3 uses at 1500 give
                        // 4500, stored as text formatted with "n". With no use it becomes "0,00".
                        if (Funcoes.StrToIntDef(vLin["QTDE_UTIL"].ToString(), 0) > 0)
                        {
                            vLin["VALOR_CARGO"] = Funcoes.StrToCurrDef((Funcoes.StrToIntDef(vLin["QTDE_UTIL"].ToString(), 0) *
                                                           Funcoes.StrToCurrDef(vLin["VALOR_CARGO"].ToString(), 0)).ToString(), 0).ToString("n");
                        }
                        else vLin["VALOR_CARGO"] = "0,00";
                    }

                    cols = new ColReport[8];

                    cols[0] = new ColReport();
                    cols[0].FieldName = "CODIG_CARGO";
                    cols[0].Display = "COD.";
                    cols[0].Tamanho = 5;
                    cols[0].AlinAbrev = 'L';

                    cols[1] = new ColReport();
                    cols[1].FieldName = "DESCR_CARGO";
                    cols[1].Display = "DESCRICAO";
                    cols[1].Tamanho = 35;
                    cols[1].AlinAbrev = 'L';

                    cols[2] = new ColReport();
                    cols[2].FieldName = "DESCR_SETOR";
                    cols[2].Display = "VINCULO";
                    cols[2].Tamanho = 15;
                    cols[2].AlinAbrev = 'L';

                    cols[3] = new ColReport();
                    cols[3].FieldName = "QTDES_CARGO";
                    cols[3].Display = "VAGAS";
                    cols[3].Tamanho = 6;
                    cols[3].AlinAbrev = 'R';

                    cols[4] = new ColReport();
                    cols[4].FieldName = "QTDE_UTIL";
                    cols[4].Display = "UTIL";
                    cols[4].Tamanho = 5;
                    cols[4].AlinAbrev = 'R';

                    cols[5] = new ColReport();
                    cols[5].FieldName = "VALOR_CARGO";
                    cols[5].Display = "TOTAL_UTIL";
                    cols[5].Tamanho = 13;
                    cols[5].AlinAbrev = 'R';
                    cols[5].Currency = true;
                    cols[5].ColInic = 65;

                    cols[6] = new ColReport();
                    cols[6].FieldName = "CODIG_EMPRE";
                    cols[6].Display = "COD.UN.ORCAMENTARIA";
                    cols[6].Tamanho = 6;
                    cols[6].AlinAbrev = 'L';

                    cols[7] = new ColReport();
                    cols[7].FieldName = "DESCR_SECRE";
                    cols[7].Display = "UN.ORCAMENTARIA";
                    cols[7].Tamanho = 35;
                    cols[7].AlinAbrev = 'L';

                    // Sections are keyed on the unit code with DESCR_SECRE as caption. cols[5]
                    // (TOTAL_UTIL) is passed alone as the fourth argument of relBasico.
                    Grupo vGrupo = new Grupo();
                    vGrupo.CpoCodig = cols[6];
                    vGrupo.CpoDescr = cols[7];
                    vGrupo.SubTitDesc = "UNIDADE ORCAMENTARIA: ";
                    vGrupo.NovPagFim = false;

                    rpm = new RPMReport("", false);
                    rpm.LinTitulo = new string[] { "RELACAO DE CARGOS DA INSTITUICAO", "" };
                    rpm.ContReg = false;
                    utils.finalParada();

                    // Here the function filter runs after the per-row totals were computed. In the
                    // register branch it runs before sorting.
                    if (dsF != null) frmExibFuncFil.ajustTblTempor(ds.Tables[0], dsF.Tables[0].DefaultView.ToTable(), "CODIG_CARGO", "FUNCA_SERVI");

                    rpm.relBasico(ds.Tables[0], cols, vGrupo, new ColReport[] { cols[5] }, "");
                }

                rpm = null;
                cols = null;
                if (ds != null) ds.Dispose(); ds = null;
            }
        }
        /// <summary>
        /// Handler for RPMReport.getText. Only TIPO_TIPEV cells change: "V" prints VANTAGEM, and
        /// any other value, blank included, prints DESCONTO. Other fields keep the text they
        /// arrived with.
        /// </summary>
        private void setTextTpEvt(ref string texto, string nomField, DataRow linTabl)
        {
            if (nomField.Equals("TIPO_TIPEV"))
            {
                if (linTabl[nomField].ToString().Equals("V"))
                    texto = "VANTAGEM";
                else
                    texto = "DESCONTO";
            }
        }

        /// <summary>
        /// Emite relatorio de todos os tipos de evento cadastrados
        /// </summary>
        public void impTpEvtos()
        {
            // Lists every event type whose ATIVO_TIPEV is not '2', alphabetically, without any
            // dialog or prompt.
            string sqlm = "select CODIG_TIPEV, DESCR_TIPEV, TIPO_TIPEV from TIPO_EVENTO where ATIVO_TIPEV <> '2' order by DESCR_TIPEV";
            DataSet ds = infoBD.ObjConexao.getDataSet(sqlm, ref infoBD.Conn);
            ColReport[] cols = new ColReport[3];

            cols[0] = new ColReport();
            cols[0].FieldName = "CODIG_TIPEV";
            cols[0].Display = "CODIGO";
            cols[0].Tamanho = 10;
            cols[0].AlinAbrev = 'L';

            cols[1] = new ColReport();
            cols[1].FieldName = "DESCR_TIPEV";
            cols[1].Display = "DESCRICAO";
            cols[1].Tamanho = 61;
            cols[1].AlinAbrev = 'L';

            cols[2] = new ColReport();
            cols[2].FieldName = "TIPO_TIPEV";
            cols[2].Display = "TIPO";
            cols[2].Tamanho = 8;
            cols[2].AlinAbrev = 'L';

            RPMReport rpm = new RPMReport("", false);
            // The handler is attached before relBasico so the TIPO column prints words instead of
            // the stored letter.
            rpm.getText += new RPMReport.getTextEventHandler(setTextTpEvt);
            rpm.LinTitulo = new string[] { "RELACAO DOS TIPOS DE EVENTOS", "" };
            rpm.ContReg = false;

            rpm.relBasico(ds.Tables[0], cols, null, null, "");

            rpm = null;
            cols = null;
            ds = null;
        }
        /// <summary>
        /// Handler for the incidence report. Each listed flag prints "S" only when the stored value
        /// is "1", otherwise "N". DESCR_TIPEV text goes through Funcao.inserCarac with Align.rigth,
        /// width 45 and '.', and unlisted fields pass through unchanged.
        /// </summary>
        private void setTextTpEvtInc(ref string texto, string nomField, DataRow linTabl)
        {
            if (nomField.Equals("APLIC_PREVI") || nomField.Equals("APLIC_IPMA") || nomField.Equals("APLIC_IRRF") || nomField.Equals("APLIC_FGTS") ||
                nomField.Equals("CALCU_DECIM") || nomField.Equals("CALCU_FERIA") || nomField.Equals("CALCU_RAIS") || nomField.Equals("CALCU_LICPR"))
            {
                if (linTabl[nomField].ToString().Equals("1")) texto = "S"; else texto = "N";
            }
            else if (nomField.Equals("DESCR_TIPEV")) texto = Funcao.inserCarac(Align.rigth, texto, 45, '.');
        }

        /// <summary>
        /// Emite relatorio das incidencias de todas as vantagens cadastradas
        /// </summary>
        public void impTpEvtVtInc(string sqlWher, string titFolha)
        {
            bool ordalfab = false;
            string sqlm = "";
            DataSet ds = null;
            // sqlWher must be a complete clause, normally starting with where, because it is
            // inserted verbatim between the last join and group by. When it is given, the flags
            // come from INCID_FOLHA as saved for the payroll rather than from the event register.
            if (!sqlWher.Equals(""))
            {
                sqlm = "select TP.CODIG_TIPEV, TP.DESCR_TIPEV, IT.TIPO_EVENT, INF.APLIC_PREVI, INF.APLIC_IPMA, INF.APLIC_IRRF, INF.CALCU_DECIM, INF.CALCU_FERIA, TP.CALCU_LICPR "
                     + "from ITENS_RESUMO IT "
                     + "join RESUMO_FOLHA RF on IT.CODIG_RESUM = IT.CODIG_RESUM "
                     + "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO "
                     + "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU "
                     + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                     + "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO "
                     + "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE "
                     + "join INCID_FOLHA INF on RF.CODIG_FOLHA = INF.CODIG_FOLHA and (IT.CODIG_EVENT = INF.CODIG_EVENT and IT.CODIG_RESUM = RF.CODIG_RESUM) "
                     + "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " + sqlWher.Trim() +
                     " group by TP.CODIG_TIPEV, TP.DESCR_TIPEV, IT.TIPO_EVENT, INF.APLIC_PREVI, INF.APLIC_IPMA, INF.APLIC_IRRF, INF.CALCU_DECIM, INF.CALCU_FERIA, TP.CALCU_LICPR order by IT.TIPO_EVENT desc, TP.CODIG_TIPEV";
                ds = infoBD.ObjConexao.getDataSet(sqlm, ref infoBD.Conn);
                // If the payroll query returns no rows, sqlWher and sqlm are cleared. The register
                // query below then runs, and the titles describe the register instead of titFolha.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    ds.Dispose(); ds = null;
                    sqlWher = "";
                    sqlm = "";
                }
            }

            bool cmpRais = false;
            if (sqlm.Equals(""))
            {
                // Only the register query asks about alphabetical order; the payroll query keeps
                // its own fixed ORDER BY.
                ordalfab = (MessageBox.Show("Imprimir em ordem alfabética?",
                    "Folha de Pagamento", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);

                // Register query: active events with TIPO_TIPEV 'V' and positive codes. It is the
                // only query that selects CALCU_RAIS, which is why cmpRais is set only here.
                sqlm = "select TP.CODIG_TIPEV, TP.DESCR_TIPEV, TP.APLIC_PREVI, TP.APLIC_IPMA, TP.APLIC_IRRF, TP.CALCU_DECIM, TP.CALCU_FERIA, TP.CALCU_RAIS, TP.CALCU_LICPR "
                     + "from TIPO_EVENTO TP where TP.TIPO_TIPEV = 'V' and TP.ATIVO_TIPEV <> '2' and TP.CODIG_TIPEV > 0 order by ";
                if (ordalfab) sqlm += "TP.DESCR_TIPEV"; else sqlm += "TP.CODIG_TIPEV";
                ds = infoBD.ObjConexao.getDataSet(sqlm, ref infoBD.Conn);
                cmpRais = true;
            }

            ColReport[] cols;
            // With the RAIS column the description shrinks from 38 to 32 characters. The 6
            // characters freed match the RAIS width of 5 plus its one-space EspAntes.
            if (cmpRais) cols = new ColReport[9]; else cols = new ColReport[8];

            cols[0] = new ColReport();
            cols[0].FieldName = "CODIG_TIPEV";
            cols[0].Display = "CODIGO";
            cols[0].Tamanho = 7;
            cols[0].AlinAbrev = 'L';

            cols[1] = new ColReport();
            cols[1].FieldName = "DESCR_TIPEV";
            cols[1].Display = "DESCRICAO";
            if (cmpRais) cols[1].Tamanho = 32; else cols[1].Tamanho = 38;
            cols[1].AlinAbrev = 'L';

            cols[2] = new ColReport();
            cols[2].FieldName = "APLIC_PREVI";
            cols[2].Display = "INSS";
            cols[2].Tamanho = 5;
            cols[2].AlinAbrev = 'C';

            cols[3] = new ColReport();
            cols[3].FieldName = "APLIC_IPMA";
            cols[3].Display = "IPM";
            cols[3].Tamanho = 4;
            cols[3].AlinAbrev = 'C';

            cols[4] = new ColReport();
            cols[4].FieldName = "APLIC_IRRF";
            cols[4].Display = "IRRF";
            cols[4].Tamanho = 5;
            cols[4].AlinAbrev = 'C';

            cols[5] = new ColReport();
            cols[5].FieldName = "CALCU_DECIM";
            cols[5].Display = "DECIMO";
            cols[5].Tamanho = 7;
            cols[5].AlinAbrev = 'C';

            cols[6] = new ColReport();
            cols[6].FieldName = "CALCU_FERIA";
            cols[6].Display = "FERIAS";
            cols[6].Tamanho = 7;
            cols[6].AlinAbrev = 'C';

            cols[7] = new ColReport();
            cols[7].FieldName = "CALCU_LICPR";
            cols[7].Display = "L.PREM";
            cols[7].Tamanho = 6;
            cols[7].AlinAbrev = 'C';

            if (cmpRais)
            {
                cols[8] = new ColReport();
                cols[8].FieldName = "CALCU_RAIS";
                cols[8].Display = "RAIS";
                cols[8].Tamanho = 5;
                cols[8].AlinAbrev = 'C';
                cols[8].EspAntes = " ";
            }

            RPMReport rpm = new RPMReport("", false);
            rpm.getText += new RPMReport.getTextEventHandler(setTextTpEvtInc);
            // Title line: for the payroll source, "Igual ao Resumo dos Eventos" followed by
            // titFolha in parentheses. For the register source, alphabetical or by-code order
            // followed by "(Vantagens do Cadastro de Eventos)".
            string titRel = "ORDEM: Alfabetica";
            if (!sqlWher.Equals(""))
                titRel = "ORDEM: Igual ao Resumo dos Eventos";
            else if (!ordalfab)
                titRel = "ORDEM: Crescente por Codigo do Evento";

            if (!sqlWher.Equals(""))
                titRel += " (" + titFolha + ")";
            else
                titRel += " (Vantagens do Cadastro de Eventos)";

            rpm.LinTitulo = new string[] { "TABELA DE INCIDENCIA DOS TIPOS DE EVENTOS", titRel };
            rpm.ContReg = false;

            rpm.relBasico(ds.Tables[0], cols, null, null, "");

            rpm = null;
            cols = null;
            // ds is never null here, because the fallback branch always fills it when the payroll
            // query was skipped or empty.
            ds.Dispose(); ds = null;
        }
    }
}
