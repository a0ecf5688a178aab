/*
 * Totals the payroll items dated in one calendar year into one row per CPF, shows them in a grid,
 * exports them to a spreadsheet, writes a '|' separated declaration file and hands the table to
 * the statement printer. The constructor binds the caller's DataTable and an optional extra
 * filter. gerDirfNew refills that table by sending each grouped event row to one column, then
 * moves the over-65 exempt portion and adds the travel-order per diems. gerArqDirf runs its own
 * month-by-month query but writes only the CPFs already in the table, so gerDirfNew must run
 * first; the buttons call it when the table is empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Annual income statement data (DIRF / Cédula C): per CPF, the yearly taxable income,
    /// INSS, alimony, IRRF and 13th salary of the payrolls dated in the calendar year, classified
    /// by event link the same way as Relatorio.impCedulaC. The screen lists the table, exports it,
    /// writes the DIRF declaration file (gerArqDirf) and prints the statements (Relatorio.impCedCPDF). Other screens call gerDirfNew to fill
    /// their own table, and the static helpers below.
    /// </summary>
    public partial class frmDirf : frmDialogo
    {
        /// <summary>
        /// The table shared with the caller through the constructor's ref parameter; gerDirfNew
        /// clears and refills it, and the grid, export, file and print all read it.
        /// </summary>
        private DataTable FTblDirf;
        /// <summary>
        /// Extra condition stored without its leading "where": gerDirfNew joins it with "and", and
        /// btnOk_Click puts the "where" back.
        /// </summary>
        private string FSqlWhere;
        /// <summary>
        /// When true, the table is generated as soon as the form is first shown.
        /// </summary>
        private bool FEhAutom;

        /// <summary>
        /// tblDirf is passed by ref, so when the caller passes null, the new table created here is
        /// handed back and the caller sees the same instance this form fills.
        /// </summary>
        public frmDirf(bool ehAutom, ref DataTable tblDirf, string sqlWhere)
        {
            InitializeComponent();
            if (tblDirf == null)
                tblDirf = new DataTable();
            FTblDirf = tblDirf;
            FEhAutom = ehAutom;
            // A null filter becomes empty, which gerDirfNew and btnOk_Click test for to skip the
            // extra condition.
            FSqlWhere = (sqlWhere ?? "").Trim();
            // The prefix is checked case-insensitively and cut by its six characters, so " WHERE
            // S.X = 1" is kept as "S.X = 1" and can follow an "and".
            if (FSqlWhere.ToLower().StartsWith("where "))
                FSqlWhere = FSqlWhere.Substring(6).Trim();
            // The designer limits the spinner to 2000–2100, so a year outside that range would
            // make this assignment throw.
            edtExercicio.Value = DateTime.Now.Year - 1;
        }

        /// <summary>
        /// Where clause (starting with "where") of the payrolls dated in the calendar year.
        /// </summary>
        public static string getWherDirf(int anoCalend, ExecBanco exBco)
        {
            // Both ends are built as day/month/year text, and exBco formats them for the database.
            // Unlike FSqlWhere, the result keeps the leading "where".
            return "where F.DATA_FOLHA between '" + exBco.getFormDatSQL(Funcoes.StrToDate("01/01/" + anoCalend.ToString())) +
                   "' and '" + exBco.getFormDatSQL(Funcoes.StrToDate("31/12/" + anoCalend.ToString())) + "'";
        }

        /// <summary>
        /// Columns of the statement table (one row per CPF), as the Cédula C PDF reads them.
        /// </summary>
        public static void addColTBLDirf(ref DataTable tbl)
        {
            // A null table is replaced by a new one, and the ref hands it back to the caller.
            if (tbl == null)
                tbl = new DataTable();
            // Columns added by name only are string columns, so every total is kept as formatted
            // text and changed only through somar.
            string[] cols = { "CPF", "NOME", "NATUR_REND", "TOTAL_REND", "TOTAL_INSS", "TOTAL_PENSAO", "TOTAL_IRRF", "TOTAL_DEDUC65",
                              "TOTAL_OUTROS", "DESCR_OUTROS", "TOTAL_FERIAS_IDENIZ", "DESCR_FERIAS_IDENIZ", "TOTAL_DIARIAS",
                              "DECIMO_LIQUIDO", "IRRF_DECIMO", "PENS_DEPEN1", "SECRETARIA", "SETOR", "CNPJ_INSTI", "DESCR_INSTI" };
            // Existing columns are left alone, so repeat calls are harmless and PENS_DEPENn
            // columns added earlier survive.
            foreach (string c in cols)
                if (!tbl.Columns.Contains(c))
                    tbl.Columns.Add(c);
        }

        /// <summary>
        /// Fills the table given to the constructor with one row per CPF for the exercise in
        /// edtExercicio. comRecibos includes the receipts of service providers (REC bonds).
        /// </summary>
        public void gerDirfNew(bool comRecibos)
        {
            // The year comes from the spinner, so callers from other screens set the public
            // edtExercicio before calling.
            int ano = (int)edtExercicio.Value;
            // Only rows are cleared: columns stay, including PENS_DEPENn columns from earlier
            // runs, which read as empty on new rows.
            FTblDirf.Rows.Clear();
            // Adds the base columns when the caller's table started empty.
            addColTBLDirf(ref FTblDirf);
            // Because the query groups by bond, payroll and event, each result row is one event's
            // sum for one payroll of one bond. The same CPF appears many times, and all its bonds
            // merge into one output row.
            string sql = "select S.CPF_SERVI, S.NOMES_SERVI, SEC.DESCR_SECRE, SC.DESCR_SECAO, TP.EVVIN_TIPEV, IT.TIPO_EVENT, TP.APLIC_IRRF, F.TIPO_FOLHA, " +
                         "RF.CODIG_VINCU, TP.DESCR_TIPEV, IT.CODIG_EVENT, ST.CODIG_RPMST, S.DTNAS_SERVI, F.DATA_FOLHA, " +
                         "sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                         "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                         "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                         "left join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE left join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                         "left join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR where F.DATA_FOLHA between @p0 and @p1";
            // Bonds coded REC are left out unless comRecibos asks for them.
            if (!comRecibos)
                sql += " and RF.CODIG_VINCU not like 'REC%'";
            // The caller's condition can use any alias of this query (IT, RF, TP, F, SV, S, SEC,
            // SC, ST).
            if (!FSqlWhere.Equals(""))
                sql += " and " + FSqlWhere;
            // The group by lists every selected column except the sum, as SQL requires.
            sql += " group by S.CPF_SERVI, S.NOMES_SERVI, SEC.DESCR_SECRE, SC.DESCR_SECAO, TP.EVVIN_TIPEV, IT.TIPO_EVENT, TP.APLIC_IRRF, F.TIPO_FOLHA, " +
                   "RF.CODIG_VINCU, TP.DESCR_TIPEV, IT.CODIG_EVENT, ST.CODIG_RPMST, S.DTNAS_SERVI, F.DATA_FOLHA";
            // taxable credits of the month of the retired and pensioners (bond types 5 and 6): "cpf|MM/yyyy|birth"
            System.Collections.Generic.Dictionary<string, double> rendApos = new System.Collections.Generic.Dictionary<string, double>();
            // The progress started here is closed by utils.finalParada after the per diem step;
            // utils.cancParada is called once per row with the row count.
            utils.inicParada("Aguarde, montando os rendimentos...");
            // @p0 and @p1 take the first and last day of the chosen year.
            DataTable tblRend = utils.getTblParam(sql, Funcoes.StrToDate("01/01/" + ano.ToString()), Funcoes.StrToDate("31/12/" + ano.ToString()));
            foreach (DataRow row in tblRend.Rows)
            {
                utils.cancParada(tblRend.Rows.Count, false);
                // CPF reduced to digits is the row key, so formatted and unformatted CPFs of the
                // same person land on one row.
                string cpf = Funcao.soNumero(row["CPF_SERVI"].ToString());
                // A null result means this is the first row seen for the CPF.
                DataRow lin = utils.getLinhaTBL(FTblDirf, "CPF", cpf);
                if (lin == null)
                {
                    lin = FTblDirf.NewRow();
                    lin["CPF"] = cpf;
                    // Name, nature, secretariat and sector come from the first row met for the
                    // CPF; later rows only add to the totals. A person with both a REC bond and a
                    // wage bond keeps the nature of whichever row comes first.
                    lin["NOME"] = row["NOMES_SERVI"].ToString();
                    // the nature printed on the statement: wages, or payments without a bond (receipts, REC bonds)
                    lin["NATUR_REND"] = row["CODIG_VINCU"].ToString().StartsWith("REC") ? "Rendimentos do trabalho sem vinculo empregaticio" : "Rendimentos do trabalho assalariado";
                    lin["SECRETARIA"] = row["DESCR_SECRE"].ToString();
                    lin["SETOR"] = row["DESCR_SECAO"].ToString();
                    lin["CNPJ_INSTI"] = Empresa.Cnpj;
                    lin["DESCR_INSTI"] = Empresa.Nome;
                    // Totals start as "0,00" text so somar can parse and add to them from the
                    // first row.
                    foreach (string c in new string[] { "TOTAL_REND", "TOTAL_INSS", "TOTAL_PENSAO", "TOTAL_IRRF", "TOTAL_DEDUC65", "TOTAL_OUTROS",
                                                       "TOTAL_FERIAS_IDENIZ", "TOTAL_DIARIAS", "DECIMO_LIQUIDO", "IRRF_DECIMO", "PENS_DEPEN1" })
                        lin[c] = "0,00";
                    lin["DESCR_OUTROS"] = "";
                    lin["DESCR_FERIAS_IDENIZ"] = "";
                    FTblDirf.Rows.Add(lin);
                }
                // A total that cannot be parsed counts as zero.
                double vlr = Funcoes.StrToCurrDef(row["TOTAL"].ToString(), 0);
                string evVinc = row["EVVIN_TIPEV"].ToString();
                // Discounts from payroll type 3 are charged against DECIMO_LIQUIDO rather than the
                // yearly INSS and IRRF totals.
                bool folDecimo = row["TIPO_FOLHA"].ToString().Equals("3");
                // Rows of type V are the credits spread over the income columns; every other type
                // falls to the discount branches chosen by event link below.
                if (row["TIPO_EVENT"].ToString().Equals("V"))
                {
                    // Link 11 credits build the 13th-salary total, except in payroll type 5, where
                    // they fall through to the taxable and exempt branches below.
                    if (evVinc.Equals("11") && !row["TIPO_FOLHA"].ToString().Equals("5")) somar(lin, "DECIMO_LIQUIDO", vlr);
                    else if (row["APLIC_IRRF"].ToString().Equals("1"))
                    {
                        somar(lin, "TOTAL_REND", vlr);
                        // The code is wrapped in pipes so only whole codes match: "5" and "6"
                        // match, but "56" or an empty code do not.
                        if ("|5|6|".Contains("|" + row["CODIG_RPMST"].ToString() + "|"))
                        {
                            // Key for one person and month, such as CPF|03/yyyy|birth for a
                            // payroll dated in March; every taxable credit of that month adds to
                            // the same entry.
                            string chv = cpf + "|" + Funcoes.StrToDate(row["DATA_FOLHA"].ToString()).ToString("MM/yyyy") + "|" + row["DTNAS_SERVI"].ToString();
                            rendApos[chv] = (rendApos.ContainsKey(chv) ? rendApos[chv] : 0) + vlr;
                        }
                    }
                    // credits the income tax does not reach: per diems and help with costs, vacation
                    // and leave paid as indemnity on termination, the other exempt credits
                    else if (evVinc.Equals("901") || evVinc.Equals("88")) somar(lin, "TOTAL_DIARIAS", vlr);
                    else if ("|22|31|33|34|95|".Contains("|" + evVinc + "|"))
                    {
                        somar(lin, "TOTAL_FERIAS_IDENIZ", vlr);
                        lin["DESCR_FERIAS_IDENIZ"] = "Ferias indenizadas";
                    }
                    else
                    {
                        somar(lin, "TOTAL_OUTROS", vlr);
                        string descr = Funcao.RemoveAcento(row["DESCR_TIPEV"].ToString().Trim());
                        // The list is wrapped as "; " + list + ";" so only whole names match. With
                        // "A; B" the text becomes "; A; B;": "A" is found as "; A;", but a new
                        // "AB" is not and gets appended.
                        if (!("; " + lin["DESCR_OUTROS"] + ";").Contains("; " + descr + ";"))
                            lin["DESCR_OUTROS"] = (lin["DESCR_OUTROS"].ToString().Equals("") ? "" : lin["DESCR_OUTROS"] + "; ") + descr;
                    }
                }
                else if (evVinc.Equals("6"))
                {
                    // Alimony discounts (link 6) add to the total and are also split among the
                    // dependants named in PENSAO_DEP.
                    somar(lin, "TOTAL_PENSAO", vlr);
                    addPensDep(lin, row["CODIG_VINCU"].ToString(), row["CODIG_EVENT"].ToString(), vlr);
                }
                else if (evVinc.Equals("8") || evVinc.Equals("27"))
                {
                    // Worked example: in the 13th payroll, a link 11 credit of 1000 with INSS 80
                    // and IRRF 20 leaves DECIMO_LIQUIDO at 900 and IRRF_DECIMO at 20, and the
                    // yearly INSS and IRRF columns stay untouched.
                    if (!folDecimo) somar(lin, "TOTAL_INSS", vlr);
                    else somar(lin, "DECIMO_LIQUIDO", -vlr);
                }
                else if (evVinc.Equals("10") || evVinc.Equals("50"))
                {
                    if (!folDecimo) somar(lin, "TOTAL_IRRF", vlr);
                    else
                    {
                        somar(lin, "DECIMO_LIQUIDO", -vlr);
                        somar(lin, "IRRF_DECIMO", vlr);
                    }
                }
            }
            tblRend.Dispose();
            // the exempt portion of retirement and pension from 65 years of age (as Evento.calcIRRF deducts it from the
            // month's base): the month's taxable credits up to DEDUC_65ANOS of that month's IRRF table, taken out of the
            // taxable income
            foreach (System.Collections.Generic.KeyValuePair<string, double> mes in rendApos)
            {
                // Parts of the key: [0] CPF, [1] MM/yyyy, [2] the birth date text.
                string[] chv = mes.Key.Split('|');
                // Age is measured on the first day of the month.
                DateTime dtMes = Funcoes.StrToDate("01/" + chv[1]);
                // Months with an unreadable birth date, or before 65 by calcIdade, get no exempt
                // portion.
                if (!Funcao.valData(chv[2]) || Funcao.calcIdade(Funcoes.StrToDate(chv[2]), dtMes) < 65)
                    continue;
                // The limit is read from the first bracket of the IRRF table for that month; when
                // no brackets exist, the exempt portion is zero.
                Irrf[] fxs = new Irrf().getFxsIRRF(dtMes);
                // Worked example: with a limit of 1900, credits of 3000 give 1900 exempt and
                // credits of 1500 give all 1500 exempt.
                double isento = fxs.Length == 0 ? 0 : Math.Min(mes.Value, Funcoes.StrToCurr(fxs[0].Ded65Anos.Value.ToString()));
                // The row always exists here, because rendApos keys are built from CPFs already
                // added to the table.
                DataRow lin = utils.getLinhaTBL(FTblDirf, "CPF", chv[0]);
                somar(lin, "TOTAL_DEDUC65", isento);
                // The same amount leaves TOTAL_REND that TOTAL_DEDUC65 gains, so their sum does
                // not change.
                somar(lin, "TOTAL_REND", -isento);
            }
            // per diems of the travel orders (portarias) of the year, as the income proof counts them
            DataTable tblDiar = utils.getTblParam("select S.CPF_SERVI, sum(P.QUANT_PORTA*P.VALOR_PORTA) as TOT_VALOR from PORTARIA P " +
                "join SERVI_VINCU SV on P.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                "where P.SITUA_PORTA <> '2' and P.DATAS_PORTA between @p0 and @p1 group by S.CPF_SERVI",
                Funcoes.StrToDate("01/01/" + ano.ToString()), Funcoes.StrToDate("31/12/" + ano.ToString()));
            // Per diems are added only to CPFs already in the table; a person with travel orders
            // but no payroll items is not listed.
            foreach (DataRow row in tblDiar.Rows)
            {
                DataRow lin = utils.getLinhaTBL(FTblDirf, "CPF", Funcao.soNumero(row["CPF_SERVI"].ToString()));
                // The SQL has already summed quantity times value per CPF.
                if (lin != null) somar(lin, "TOTAL_DIARIAS", Funcoes.StrToCurrDef(row["TOT_VALOR"].ToString(), 0));
            }
            tblDiar.Dispose();
            utils.finalParada();
            // Only the view is sorted by name. The grid, the export and the print read this view,
            // while gerArqDirf sorts its own view by CPF.
            FTblDirf.DefaultView.Sort = "NOME";
        }

        /// <summary>
        /// Shares the alimony paid by the event among the bond's dependants of that event
        /// (PENSAO_DEP), one column PENS_DEPENn per dependant: CPF, birth, name and value, as the
        /// statement lists the beneficiaries of alimony.
        /// </summary>
        private void addPensDep(DataRow lin, string matricula, string codEvt, double vlr)
        {
            // Lists the dependants with a share in this event, found through the bond's servant.
            // An event code that is not a number is sent as 0.
            DataTable tbl = utils.getTblParam("select D.CPF_DEPEN, D.NASCI_DEPEN, D.NOMES_DEPEN, PD.PERCE_DEPEN from SERVI_VINCU SV " +
                "join DEPENDENTE D on SV.CODIG_SERVI = D.CODIG_SERVI join PENSAO_DEP PD on D.CODIG_DEPEN = PD.CODIG_DEPEN " +
                "where SV.CODIG_VINCU = @p0 and PD.CODIG_EVENT = @p1 order by D.NOMES_DEPEN", matricula, Funcoes.StrToIntDef(codEvt, 0));
            foreach (DataRow dep in tbl.Rows)
            {
                // The identity text is built the same way each time the same dependant appears, so
                // it serves as the prefix that finds their column again.
                string ident = Funcoes.ajustEspacText('E', ' ', Funcao.soNumero(dep["CPF_DEPEN"].ToString()), 16) +
                               Funcoes.ajustEspacText('E', ' ', Funcoes.StrToDate(dep["NASCI_DEPEN"].ToString()).ToString("dd/MM/yyyy"), 12) +
                               Funcoes.ajustEspacText('E', ' ', dep["NOMES_DEPEN"].ToString().Trim(), 41);
                // Worked example: 1000 paid at a 30% share gives 300.
                double parte = vlr * Funcoes.StrToCurrDef(dep["PERCE_DEPEN"].ToString(), 0) / 100;
                // Scans PENS_DEPEN1, PENS_DEPEN2 and so on, stopping at the first column that is
                // missing, empty, still "0,00" from gerDirfNew, or already holds this dependant.
                int n = 1;
                while (FTblDirf.Columns.Contains("PENS_DEPEN" + n.ToString()) && !lin["PENS_DEPEN" + n.ToString()].ToString().Equals("") &&
                       !lin["PENS_DEPEN" + n.ToString()].ToString().Equals("0,00") && !lin["PENS_DEPEN" + n.ToString()].ToString().StartsWith(ident))
                    n++;
                string col = "PENS_DEPEN" + n.ToString();
                // A new column is added to the whole table; other rows read it as empty, so
                // numbering is per row and different CPFs reuse the same column numbers.
                if (!FTblDirf.Columns.Contains(col))
                    FTblDirf.Columns.Add(col);
                // For a dependant already listed, the amount after the prefix is added: an earlier
                // 300 plus a new 250 is stored as 550.
                if (lin[col].ToString().StartsWith(ident))
                    parte += Funcoes.StrToCurrDef(lin[col].ToString().Substring(ident.Length).Trim(), 0);
                lin[col] = ident + Funcoes.ajustEspacText('D', ' ', parte.ToString("n"), 15);
            }
            tbl.Dispose();
        }

        private static void somar(DataRow lin, string col, double vlr)
        {
            // Parses the current text (0 when unparseable), adds vlr (a negative vlr subtracts)
            // and writes it back with the "n" format of the current culture. The "0,00" start
            // values assume a comma-decimal culture, where "1.234,50" plus 100 becomes "1.334,50".
            lin[col] = (Funcoes.StrToCurrDef(lin[col].ToString(), 0) + vlr).ToString("n");
        }

        /// <summary>
        /// Payslip rows of the old payroll carry no event type: it is taken from the event's
        /// register.
        /// </summary>
        public static void setTpEvtFolOld(DataTable tbl)
        {
            // Tables without both columns are returned unchanged.
            if (!tbl.Columns.Contains("CODIG_EVENT") || !tbl.Columns.Contains("TIPO_EVENT"))
                return;
            // Only blank types are filled, with one event lookup per blank row.
            foreach (DataRow dr in tbl.Rows)
                if (dr["TIPO_EVENT"].ToString().Trim().Equals(""))
                {
                    TipoEvento tp = new TipoEvento();
                    tp.Chave.Value = dr["CODIG_EVENT"].ToString();
                    // When the event is not found, the type stays blank.
                    if (tp.setVlrObjChave())
                        dr["TIPO_EVENT"] = tp.fieldByName("TIPO_TIPEV", false).Value.ToString();
                }
        }

        /// <summary>
        /// Lists the bond's dependants with their share (%) of the alimony event and what the
        /// event paid in the year, for adjusting in the grid (ajustPensDep saves it).
        /// </summary>
        public static void validPensDep(int ano, string matricula, string codEvt)
        {
            ExecBanco exBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // The left join lists every dependant of the bond's servant, with an empty share when
            // none is saved for this event. @p0 is the event and @p1 the bond.
            DataTable tbl = utils.getTblParam("select D.CODIG_DEPEN, D.NOMES_DEPEN, D.CPF_DEPEN, PD.PERCE_DEPEN from SERVI_VINCU SV " +
                "join DEPENDENTE D on SV.CODIG_SERVI = D.CODIG_SERVI left join PENSAO_DEP PD on D.CODIG_DEPEN = PD.CODIG_DEPEN and PD.CODIG_EVENT = @p0 " +
                "where SV.CODIG_VINCU = @p1 order by D.NOMES_DEPEN", Funcoes.StrToIntDef(codEvt, 0), matricula);
            if (tbl.Rows.Count == 0)
            {
                Funcao.msgErroSimpl("O servidor não possui dependentes cadastrados!");
                tbl.Dispose();
                return;
            }
            // Total of this event on this bond over the whole year, which the shares below split.
            DataTable pago = utils.getTblParam("select sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where RF.CODIG_VINCU = @p0 and IT.CODIG_EVENT = @p1 and F.DATA_FOLHA between @p2 and @p3",
                matricula, Funcoes.StrToIntDef(codEvt, 0), Funcoes.StrToDate("01/01/" + ano.ToString()), Funcoes.StrToDate("31/12/" + ano.ToString()));
            // No rows or a null sum give zero.
            double total = pago.Rows.Count > 0 ? Funcoes.StrToCurrDef(pago.Rows[0][0].ToString(), 0) : 0;
            pago.Dispose();
            // The event code is stored on each row because ajustPensDep reads it from the grid to
            // know which event to save.
            tbl.Columns.Add("CODIG_EVENT");
            tbl.Columns.Add("PAGO_ANO");
            foreach (DataRow dr in tbl.Rows)
            {
                dr["CODIG_EVENT"] = codEvt;
                // Worked example: 12000 paid in the year at a 25% share shows 3000; a dependant
                // without a share shows 0.
                dr["PAGO_ANO"] = (total * Funcoes.StrToCurrDef(dr["PERCE_DEPEN"].ToString(), 0) / 100).ToString("n");
            }
            frmConsSimples frm = new frmConsSimples(null, "CONF_PENS_DEPEN", "");
            frm.Text = "Pensão alimentícia " + ano.ToString() + " - evento " + codEvt + " (total pago: " + total.ToString("n") + ")";
            frm.listaCons.DataSource = tbl;
            frm.listaCons.ReadOnly = false;
            // Only the share and CPF columns are editable, and these are the two values
            // ajustPensDep saves.
            foreach (DataGridViewColumn col in frm.listaCons.Columns)
                col.ReadOnly = !(col.Name.Equals("PERCE_DEPEN") || col.Name.Equals("CPF_DEPEN"));
            // The keys are hidden but stay in the rows for ajustPensDep to read.
            frm.listaCons.Columns["CODIG_DEPEN"].Visible = false;
            frm.listaCons.Columns["CODIG_EVENT"].Visible = false;
            frm.listaCons.Columns["NOMES_DEPEN"].HeaderText = "Dependente";
            frm.listaCons.Columns["NOMES_DEPEN"].Width = 250;
            frm.listaCons.Columns["PERCE_DEPEN"].HeaderText = "% da pensão";
            frm.listaCons.Columns["PAGO_ANO"].HeaderText = "Pago no ano";
            // Turns on the grid form's button under a new caption.
            frm.btnAjustCPF.Text = "Salvar ajustes";
            frm.btnAjustCPF.Visible = true;
            // Modal: the tables are released only after the grid form closes.
            frm.ShowDialog();
            frm.Dispose();
            tbl.Dispose();
        }

        /// <summary>
        /// Saves the shares (%) and CPFs typed in the grid of validPensDep: a share above zero
        /// keeps the dependant on the alimony event, zero removes it.
        /// </summary>
        public static void ajustPensDep(DataGridView lista)
        {
            // Commits the cell still being edited so its typed value is the one read below.
            lista.EndEdit();
            int qtd = 0;
            foreach (DataGridViewRow lin in lista.Rows)
            {
                // Skips the grid's placeholder row for new entries.
                if (lin.IsNewRow)
                    continue;
                string codDep = lin.Cells["CODIG_DEPEN"].Value.ToString();
                // An empty share counts as zero, which removes the dependant from the event.
                double perc = Funcoes.StrToCurrDef(lin.Cells["PERCE_DEPEN"].Value == null ? "" : lin.Cells["PERCE_DEPEN"].Value.ToString(), 0);
                PensaoDep pd = new PensaoDep();
                pd.ChavEvent.Value = lin.Cells["CODIG_EVENT"].Value.ToString();
                pd.ChavDep.Value = codDep;
                // Loads any saved share for this event and dependant; the result decides between
                // update and insert.
                bool existe = pd.setVlrObjChave();
                if (perc > 0)
                {
                    pd.ChavEvent.Value = lin.Cells["CODIG_EVENT"].Value.ToString();
                    pd.ChavDep.Value = codDep;
                    pd.Percent.Value = perc.ToString();
                    if (existe) pd.alterar(); else pd.inserir();
                }
                else if (existe)
                    pd.excluir();
                Dependente dep = new Dependente();
                dep.Chave.Value = codDep;
                // The CPF is saved only when its digits differ from the stored ones, so formatting
                // alone causes no update; an emptied cell clears a stored CPF.
                if (dep.setVlrObjChave())
                {
                    string cpf = Funcao.soNumero(lin.Cells["CPF_DEPEN"].Value == null ? "" : lin.Cells["CPF_DEPEN"].Value.ToString());
                    if (!cpf.Equals(Funcao.soNumero(dep.Cpf.Value.ToString())))
                    {
                        dep.Cpf.Value = cpf;
                        dep.alterar();
                    }
                }
                // Counts every row processed, changed or not.
                qtd++;
            }
            Funcao.msgInfoSimpl("Ajuste gravado para " + qtd.ToString() + " dependente(s)!");
        }

        private void btnGerar_Click(object sender, EventArgs e)
        {
            gerDirfNew(chBxRecibos.Checked);
            // Binds the view sorted by name.
            listDirf.DataSource = FTblDirf.DefaultView;
            lblQtde.Text = "Registros: " + FTblDirf.Rows.Count.ToString();
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            // An empty table exports nothing.
            if (FTblDirf.Rows.Count == 0)
                return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Planilha Excel|*.xls";
            dlg.FileName = "Rendimentos_" + edtExercicio.Value.ToString() + ".xls";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The view is copied to a table so the sheet rows come out in name order.
                ModelPers.getExcelTbl(FTblDirf.DefaultView.ToTable(), dlg.FileName, true, "", true, null);
                utils.abreArquiv(dlg.FileName);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Writes the DIRF declaration of the exercise (the year after the calendar year in the
        /// screen) in the DIRF file layout, '|' separated records: the header (Dirf), the responsible
        /// (RESPO: the institution's HR chief), the paying source (DECPJ), the withholding code of
        /// the wages (IDREC 0561) and, for each beneficiary of the grid, BPFDEC with the monthly
        /// taxable income (RTRT), official pension (RTPO), alimony (RTPA) and withheld tax (RTIRF),
        /// January to December and the 13th salary, in cents (empty when zero); then FIMDirf.
        /// </summary>
        public void gerArqDirf(string nomArq)
        {
            int ano = (int)edtExercicio.Value;
            // This query ignores the REC and FSqlWhere filters of gerDirfNew; those filters still
            // apply because only CPFs present in FTblDirf are written. Its totals come straight
            // from the items, so the over-65 move and the per diems of gerDirfNew do not enter
            // them.
            string sql = "select S.CPF_SERVI, F.DATA_FOLHA, F.TIPO_FOLHA, TP.EVVIN_TIPEV, IT.TIPO_EVENT, TP.APLIC_IRRF, IT.VALOR_EVENT " +
                         "from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                         "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                         "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where F.DATA_FOLHA between @p0 and @p1";
            DataTable tblItens = utils.getTblParam(sql, Funcoes.StrToDate("01/01/" + ano.ToString()), Funcoes.StrToDate("31/12/" + ano.ToString()));
            // per CPF: income, INSS, alimony and IRRF of each month (index 12 = 13th salary)
            System.Collections.Generic.Dictionary<string, double[,]> meses = new System.Collections.Generic.Dictionary<string, double[,]>();
            foreach (DataRow row in tblItens.Rows)
            {
                string cpf = Funcao.soNumero(row["CPF_SERVI"].ToString());
                // Rows 0–3 are income, INSS, alimony and IRRF, in the order of regs below; columns
                // 0–11 are January to December and 12 is the 13th salary.
                if (!meses.ContainsKey(cpf)) meses[cpf] = new double[4, 13];
                bool folDecimo = row["TIPO_FOLHA"].ToString().Equals("3");
                string evVinc = row["EVVIN_TIPEV"].ToString();
                // A payroll dated in March goes to column 2; type 3 payrolls and link 11 items go
                // to column 12.
                int mes = folDecimo || evVinc.Equals("11") ? 12 : Funcoes.StrToDate(row["DATA_FOLHA"].ToString()).Month - 1;
                double vlr = Funcoes.StrToCurrDef(row["VALOR_EVENT"].ToString(), 0);
                int tipo = -1;
                if (row["TIPO_EVENT"].ToString().Equals("V"))
                {
                    // Only link 11 credits and credits with APLIC_IRRF "1" count as income; other
                    // credits are dropped.
                    if (evVinc.Equals("11") || row["APLIC_IRRF"].ToString().Equals("1")) tipo = 0;
                }
                else if (evVinc.Equals("8") || evVinc.Equals("27")) tipo = 1;
                else if (evVinc.Equals("6")) tipo = 2;
                else if (evVinc.Equals("10") || evVinc.Equals("50")) tipo = 3;
                // Items that match none of the four kinds are ignored.
                if (tipo >= 0) meses[cpf][tipo, mes] += vlr;
            }
            tblItens.Dispose();

            // The institution is looked up by Empresa.Cnpj, and its MatChefRH names the servant
            // loaded as the responsible person.
            Instituicao inst = new Instituicao();
            inst = inst.getInstit(Empresa.Cnpj);
            Servidor resp = new Servidor();
            resp.Matricula.Value = inst.MatChefRH.Value;
            resp.setVlrObjChave();
            // Only the phone's digits are kept. The last eight go to the number and any digits
            // before them to the area field: "1122223333" becomes "11" and "22223333". Eight
            // digits or fewer go whole to the number with an empty area.
            string fone = Funcao.soNumero(inst.Telefone.Value.ToString());
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The declaration year (ano + 1) comes first and picks the layout identifier; the
            // calendar year follows.
            sb.Append("Dirf|" + (ano + 1).ToString() + "|" + ano.ToString() + "|N||" + getIdLeiaute(ano + 1) + "|\r\n");
            sb.Append("RESPO|" + Funcao.soNumero(resp.Cpf.Value.ToString()) + "|" + txtDirf(resp.Nome.Value.ToString(), 60) + "|" +
                      (fone.Length > 8 ? fone.Substring(0, fone.Length - 8) : "") + "|" + (fone.Length > 8 ? fone.Substring(fone.Length - 8) : fone) + "||||\r\n");
            sb.Append("DECPJ|" + Funcao.soNumero(inst.Cnpj.Value.ToString()) + "|" + txtDirf(inst.Nome.Value.ToString(), 150) + "|2|" +
                      Funcao.soNumero(resp.Cpf.Value.ToString()) + "|N|N|N|N|N|N|N||\r\n");
            sb.Append("IDREC|0561|\r\n");
            // A separate view sorted by CPF puts the records in CPF order, whatever the grid's
            // name sort.
            DataView dv = new DataView(FTblDirf);
            dv.Sort = "CPF";
            string[] regs = { "RTRT", "RTPO", "RTPA", "RTIRF" };
            foreach (DataRowView drv in dv)
            {
                string cpf = drv["CPF"].ToString();
                double[,] v;
                // CPFs in the table without any item in this query are skipped.
                if (!meses.TryGetValue(cpf, out v)) continue;
                sb.Append("BPFDEC|" + cpf + "|" + txtDirf(drv["NOME"].ToString(), 60) + "||\r\n");
                for (int t = 0; t < regs.Length; t++)
                {
                    string lin = regs[t] + "|";
                    bool temVlr = false;
                    for (int m = 0; m < 13; m++)
                    {
                        // Amounts are rounded to whole cents, so 1234.5 becomes 123450. Zero or
                        // negative months leave an empty field, and every month field ends with
                        // '|'.
                        long centavos = (long)Math.Round(v[t, m] * 100);
                        if (centavos > 0) { lin += centavos.ToString(); temVlr = true; }
                        lin += "|";
                    }
                    // A record is written only when at least one month has a value.
                    if (temVlr) sb.Append(lin + "\r\n");
                }
            }
            sb.Append("FIMDirf|\r\n");
            // Lines end with CRLF, and the file is written as Latin-1.
            System.IO.File.WriteAllText(nomArq, sb.ToString(), System.Text.Encoding.GetEncoding("ISO-8859-1"));
        }

        private static string txtDirf(string txt, int tam)
        {
            // Accents removed, uppercase, and '|' replaced by a space so no text can add a field:
            // "a|b" becomes "A B". The result is then cut to tam characters.
            txt = Funcao.RemoveAcento(txt).ToUpper().Replace("|", " ").Trim();
            return txt.Length > tam ? txt.Substring(0, tam) : txt;
        }

        /// <summary>Identifier of the DIRF layout structure of the declaration's year.</summary>
        private static string getIdLeiaute(int anoRefer)
        {
            // Each listed year has its own identifier; every year after the listed ones uses the
            // last.
            if (anoRefer <= 2014) return "L35QJS2";
            if (anoRefer == 2015) return "M1LB5V2";
            if (anoRefer == 2016) return "F8UCL6S";
            return "P49VS72";
        }

        private void btnArqDirf_Click(object sender, EventArgs e)
        {
            // Generates first when the table is empty, and gives up with a message if there is
            // still nothing.
            if (FTblDirf.Rows.Count == 0)
                btnGerar_Click(null, null);
            if (FTblDirf.Rows.Count == 0)
            {
                Funcao.msgErroSimpl("Não existe movimentação no exercício!");
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            // The suggested name carries the declaration year, one after the calendar year.
            dlg.FileName = "DIRF" + (edtExercicio.Value + 1).ToString() + ".txt";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                gerArqDirf(dlg.FileName);
                Funcao.msgInfoSimpl("Arquivo da DIRF gerado: " + dlg.FileName);
            }
            dlg.Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (FTblDirf.Rows.Count == 0)
                btnGerar_Click(null, null);
            if (FTblDirf.Rows.Count == 0)
            {
                Funcao.msgErroSimpl("Não existe movimentação no exercício!");
                return;
            }
            Relatorio rel = new Relatorio();
            // impCedCPDF gets the filter with "where" put back, or empty, and a copy of the rows
            // in name order.
            rel.impCedCPDF(FSqlWhere.Equals("") ? "" : "where " + FSqlWhere, FTblDirf.DefaultView.ToTable());
        }

        private void frmDirf_Shown(object sender, EventArgs e)
        {
            // In automatic mode the table is filled as soon as the form appears, without a click
            // on Gerar.
            if (FEhAutom)
                btnGerar_Click(null, null);
        }
    }
}
