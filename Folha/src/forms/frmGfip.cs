/*
 * Lets the user pick a competence, load its workers under the general scheme and write them as the
 * SEFIP.RE text file, and also exposes static rules that payroll code calls. When the form is
 * shown, forcAttCpGf fills in missing SEFIP categories. Carregar validates the competence, and
 * getTblTrab merges the payroll summaries into one row per link, kept in FTblTrab and shown in the
 * grid. The generate button is enabled only when rows were loaded. gerArquivo then formats each
 * record with alfa, num, valor and data, reading the competence field and the 13th box again, so a
 * record's header follows the current fields while its workers come from the last load.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// GFIP/SEFIP: writes the SEFIP.RE file of a competence (records 00, 10, 30 and 90 of the
    /// SEFIP layout) with the workers under the general social security (RF.TPPRE_RESUM "1") of
    /// the competence's payrolls, to be imported in the SEFIP program. Also holds the rules
    /// the payroll summaries use: the maternity-pay deduction, the categories with FGTS and the
    /// 13th-salary share of maternity leave.
    /// </summary>
    public partial class frmGfip : frmDialogo
    {
        /// <summary>
        /// Rows of the last load, one per link (MATRICULA). carrTrab sets it, and gerArquivo and
        /// aplicFGTSEmpresa read it. It stays null until the first load, which btnOk_Click checks.
        /// </summary>
        private DataTable FTblTrab = null;

        public frmGfip()
        {
            InitializeComponent();
            // Defaults to the previous month: run in March it shows February, and in January it
            // shows December of the year before.
            edtCompet.Text = DateTime.Now.AddMonths(-1).ToString("MM/yyyy");
        }

        #region Regras usadas na folha
        /// <summary>
        /// The maternity pay (events 20 and 94) is deducted from the bases in the competence
        /// ("MMyyyy" or "MM/yyyy") when some maternity leave runs in it.
        /// </summary>
        public static bool aplicDedSM(string compet)
        {
            // The decision is made entirely by frmCompSefip.temIncidSM.
            return frmCompSefip.temIncidSM(compet);
        }

        /// <summary>
        /// FGTS is due for the SEFIP categories of employees, 01 to 07.
        /// </summary>
        public static bool aplicFGTS(string categSefip)
        {
            // soNumero keeps only digits, so "05" and "5" both give 5 (true) and "11" gives false.
            // Empty or non-numeric text becomes 0, which is out of range and gives false.
            int cat = comum.Funcoes.StrToIntDef(Funcao.soNumero(categSefip), 0);
            return cat >= 1 && cat <= 7;
        }

        /// <summary>
        /// Brings the GFIP fields of the register up to date before the payroll uses them: the
        /// SEFIP category of every situation (SETOR) still without one.
        /// </summary>
        public static void forcAttCpGf()
        {
            DataSet ds = infoBD.ObjConexao.getDataSet("select count(CODIG_SETOR) from SETOR where CATEG_SEFIP is null", ref infoBD.Conn);
            // A count query returns one row, but the Rows.Count test still guards an empty result
            // before it is read.
            bool temSemCat = ds.Tables[0].Rows.Count > 0 && comum.Funcoes.StrToIntDef(ds.Tables[0].Rows[0][0].ToString(), 0) > 0;
            ds.Dispose();
            // ajustCatSfp runs only when at least one situation has no category, so showing the
            // form usually costs a single count query.
            if (temSemCat)
                frmSetor.ajustCatSfp();
        }

        /// <summary>
        /// Months of maternity leave (leave situation 2) in the year: a month counts when the
        /// leave covers 15 days or more of it (porQuinzena) or any day of it.
        /// </summary>
        private static int getMesesMater(DateTime ini, DateTime fim, int ano, bool porQuinzena)
        {
            int meses = 0;
            for (int mes = 1; mes <= 12; mes++)
            {
                DateTime m1 = new DateTime(ano, mes, 1);
                // The last day of the month is taken as the next month's first day minus one day,
                // which handles 28, 29, 30 or 31 days.
                DateTime m2 = m1.AddMonths(1).AddDays(-1);
                DateTime d1 = ini > m1 ? ini : m1;
                DateTime d2 = fim < m2 ? fim : m2;
                // Months the leave doesn't touch are skipped.
                if (d2 < d1)
                    continue;
                // Both ends are inclusive, hence +1. For a leave from the 20th of January to the
                // 10th of March: January has 12 days, February is whole and March has 10 days, so
                // porQuinzena counts 1 month and otherwise 3.
                int dias = (d2 - d1).Days + 1;
                if (!porQuinzena || dias >= 15)
                    meses++;
            }
            return meses;
        }

        /// <summary>
        /// Share of the 13th salary that belongs to maternity leave in the year (paid as
        /// maternity pay, event 94). With vlrEvtDecim/numMesesTrab the share of that 13th value
        /// is returned for the links in wherAF (alias AF of AFAST_MATERNIDADE) and qtdMeses gets
        /// the months of leave. With tblRet (CPF_SERVI, CODIG_VINCU, TOTAL_DEDUZ) every link with
        /// leave in the year is added, its share taken from its 13th salary items (events linked
        /// 11 and 16) of the year, and the total is returned.
        /// </summary>
        public static double getTotMaterCpt13(bool porQuinzena, int ano, string wherAF, DataTable tblRet, double numMesesTrab, double vlrEvtDecim, ref int qtdMeses)
        {
            DateTime iniAno = new DateTime(ano, 1, 1);
            DateTime fimAno = new DateTime(ano, 12, 31);
            // Selects leaves that overlap the year: they start by its last day and either have no
            // end or end on or after its first day. @p0 is fimAno and @p1 is iniAno, matching the
            // argument order of getTblParam below.
            string sql = "select AF.CODIG_VINCU, S.CPF_SERVI, AF.INICI_MATER, AF.FINAL_MATER from AFAST_MATERNIDADE AF " +
                "join TIPOAFASTAM TPAF on AF.TIPOS_AFAST = TPAF.CODIG_TIPAF join SERVI_VINCU SV on AF.CODIG_VINCU = SV.CODIG_VINCU " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where TPAF.SITUA_TIPAF = '2' and AF.INICI_MATER <= @p0" +
                " and (AF.FINAL_MATER is null or AF.FINAL_MATER >= @p1)";
            // wherAF is condition text built by the callers.
            if (wherAF != null && !wherAF.Trim().Equals(""))
                sql += " and " + wherAF;
            sql += " order by AF.CODIG_VINCU, AF.INICI_MATER";
            DataTable tblAf = utils.getTblParam(sql, fimAno, iniAno);
            // Months of leave per link.
            DataTable tblMeses = new DataTable();
            tblMeses.Columns.Add("CODIG_VINCU");
            tblMeses.Columns.Add("CPF_SERVI");
            tblMeses.Columns.Add("MESES", typeof(int));
            foreach (DataRow dr in tblAf.Rows)
            {
                DateTime ini = comum.Funcoes.StrToDate(dr["INICI_MATER"].ToString());
                // A leave with no end date is treated as running to the end of the year.
                DateTime fim = dr["FINAL_MATER"].ToString().Trim().Equals("") ? fimAno : comum.Funcoes.StrToDate(dr["FINAL_MATER"].ToString());
                // Clamping to the year keeps getMesesMater from looking at days outside the year
                // whose months it walks.
                if (ini < iniAno) ini = iniAno;
                if (fim > fimAno) fim = fimAno;
                int meses = getMesesMater(ini, fim, ano, porQuinzena);
                // A link with several leaves sums their months, capped at 12. For example, 5 + 9
                // gives 12.
                DataRow lin = utils.getLinhaTBL(tblMeses, "CODIG_VINCU", dr["CODIG_VINCU"].ToString());
                if (lin == null)
                    tblMeses.Rows.Add(dr["CODIG_VINCU"].ToString(), dr["CPF_SERVI"].ToString(), Math.Min(meses, 12));
                else
                    lin["MESES"] = Math.Min(12, (int)lin["MESES"] + meses);
            }
            tblAf.Dispose();

            double total = 0;
            qtdMeses = 0;
            // Summary mode, used when there is no tblRet: months are added over all matching links
            // and capped at 12. The share is vlrEvtDecim / numMesesTrab × min(months,
            // numMesesTrab). For example, a 13th of 1200 with 12 months worked and 4 of leave
            // gives 400.00. It is 0 when numMesesTrab or the months are zero.
            if (tblRet == null)
            {
                foreach (DataRow lin in tblMeses.Rows)
                    qtdMeses += (int)lin["MESES"];
                if (qtdMeses > 12) qtdMeses = 12;
                if (numMesesTrab > 0 && qtdMeses > 0)
                    total = Math.Round(vlrEvtDecim / numMesesTrab * Math.Min(qtdMeses, numMesesTrab), 2);
                // The share never exceeds the 13th value it was taken from.
                if (total > vlrEvtDecim) total = vlrEvtDecim;
                return total;
            }
            // Per-link mode: each link's share comes from its own 13th-salary items for the year.
            foreach (DataRow lin in tblMeses.Rows)
            {
                int meses = (int)lin["MESES"];
                if (meses <= 0)
                    continue;
                string sqlDec = "select sum(IT.VALOR_EVENT) from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                    "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                    "where RF.CODIG_VINCU = @p0 and TP.EVVIN_TIPEV in (11, 16) and F.DATA_FOLHA between @p1 and @p2";
                DataTable tblDec = utils.getTblParam(sqlDec, lin["CODIG_VINCU"].ToString(), iniAno, fimAno);
                // When there is no row or the sum is null, the value is 0.
                double vlrDec = tblDec.Rows.Count > 0 ? comum.Funcoes.StrToCurrDef(tblDec.Rows[0][0].ToString(), 0) : 0;
                tblDec.Dispose();
                // One twelfth per month of leave. For example, 2400 of 13th items and 3 months
                // give 600.00.
                double deduz = Math.Round(vlrDec / 12 * meses, 2);
                // Links with no positive 13th value stay out of tblRet and out of the total.
                if (deduz <= 0)
                    continue;
                // The values follow the column order CPF_SERVI, CODIG_VINCU, TOTAL_DEDUZ that the
                // caller gives tblRet.
                tblRet.Rows.Add(lin["CPF_SERVI"].ToString(), lin["CODIG_VINCU"].ToString(), deduz);
                total += deduz;
                // Here qtdMeses adds the months of every link with a share and is not capped at
                // 12, unlike in summary mode.
                qtdMeses += meses;
            }
            return total;
        }
        #endregion

        #region Arquivo SEFIP
        /// <summary>
        /// Fixed-width text field: accents are removed, the text is uppercased, cut at tam and
        /// padded right with spaces. Null becomes blanks, and alfa("José", 6) gives "JOSE  ".
        /// </summary>
        private static string alfa(string txt, int tam)
        {
            txt = Funcao.RemoveAcento(txt == null ? "" : txt).ToUpper();
            if (txt.Length > tam) txt = txt.Substring(0, tam);
            return txt.PadRight(tam, ' ');
        }

        /// <summary>
        /// Fixed-width numeric field: only digits are kept, the rightmost tam are kept when longer,
        /// and the result is padded left with zeros. num("12.345-6", 4) gives "3456" and num("7",
        /// 3) gives "007".
        /// </summary>
        private static string num(string txt, int tam)
        {
            txt = Funcao.soNumero(txt == null ? "" : txt);
            if (txt.Length > tam) txt = txt.Substring(txt.Length - tam);
            return txt.PadLeft(tam, '0');
        }

        /// <summary>
        /// Amount in cents without sign, padded left with zeros. 1234.567 becomes 123457 and, at 15
        /// positions, "000000000123457".
        /// </summary>
        private static string valor(double vlr, int tam)
        {
            long centavos = (long)Math.Round(Math.Abs(vlr) * 100, 0);
            return centavos.ToString().PadLeft(tam, '0');
        }

        /// <summary>
        /// Reads the stored date in pt-BR order (day first) and writes ddMMyyyy. Text that doesn't
        /// parse, including empty text, gives 8 spaces.
        /// </summary>
        private static string data(string dt)
        {
            DateTime d;
            if (!DateTime.TryParse(dt, new System.Globalization.CultureInfo("pt-BR"), System.Globalization.DateTimeStyles.None, out d))
                return new string(' ', 8);
            return d.ToString("ddMMyyyy");
        }

        /// <summary>
        /// Workers of the competence under the general scheme, with their bases and the INSS
        /// withheld (event linked 8).
        /// </summary>
        private DataTable getTblTrab(string compet, bool ehCpt13)
        {
            // "MM/yyyy" becomes "MMyyyy", so Substring(2) below is the year.
            string mesFolha = Funcao.soNumero(compet);
            string sql = "select RF.CODIG_VINCU, S.NOMES_SERVI, S.PASEP_SERVI, S.DTNAS_SERVI, S.NUMER_CTPS, S.SERIE_CTPS, SV.DTADM_SERVI, " +
                "S.LOGRA_SERVI, S.NRRES_SERVI, S.BAIRR_SERVI, S.CEP_SERVI, S.CIDAD_SERVI, S.ESTAD_SERVI, " +
                "ST.CATEG_SEFIP, FC.CBO_CARGO, F.TIPO_FOLHA, RF.BASE_INSS, " +
                "(select sum(IT.VALOR_EVENT) from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                "where IT.CODIG_RESUM = RF.CODIG_RESUM and TP.EVVIN_TIPEV = '8') as INSS " +
                "from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR " +
                "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO where RF.TPPRE_RESUM = '1'";
            object[] vlrs;
            // The 13th competence takes the type '3' payrolls dated within the year, and any other
            // competence takes the payrolls whose MES_FOLHA equals MMyyyy.
            if (ehCpt13)
            {
                sql += " and F.TIPO_FOLHA = '3' and F.DATA_FOLHA between @p0 and @p1";
                vlrs = new object[] { new DateTime(comum.Funcoes.StrToInt(mesFolha.Substring(2)), 1, 1), new DateTime(comum.Funcoes.StrToInt(mesFolha.Substring(2)), 12, 31) };
            }
            else
            {
                sql += " and F.MES_FOLHA = @p0";
                vlrs = new object[] { mesFolha };
            }
            sql += " order by S.PASEP_SERVI, SV.DTADM_SERVI";
            DataTable tblTrab = utils.getTblParam(sql, vlrs);
            DataTable tbl = new DataTable();
            foreach (string c in new string[] { "MATRICULA", "NOME", "PIS", "ADMISSAO", "NASCIMENTO", "CATEGORIA", "CBO", "CTPS", "SERIE",
                                                "LOGRADOURO", "BAIRRO", "CEP", "CIDADE", "UF" })
                tbl.Columns.Add(c);
            tbl.Columns.Add("REMUNERACAO", typeof(double));
            tbl.Columns.Add("REMUN_13", typeof(double));
            tbl.Columns.Add("DESC_SEGURADO", typeof(double));
            foreach (DataRow dr in tblTrab.Rows)
            {
                // Several payrolls of the same link in the competence add into one row. The
                // register fields come from the first payroll read.
                DataRow lin = utils.getLinhaTBL(tbl, "MATRICULA", dr["CODIG_VINCU"].ToString());
                if (lin == null)
                {
                    lin = tbl.NewRow();
                    lin["MATRICULA"] = dr["CODIG_VINCU"].ToString();
                    lin["NOME"] = dr["NOMES_SERVI"].ToString();
                    lin["PIS"] = Funcao.soNumero(dr["PASEP_SERVI"].ToString());
                    lin["ADMISSAO"] = dr["DTADM_SERVI"].ToString();
                    lin["NASCIMENTO"] = dr["DTNAS_SERVI"].ToString();
                    lin["CATEGORIA"] = Funcao.soNumero(dr["CATEG_SEFIP"].ToString());
                    lin["CBO"] = Funcao.soNumero(dr["CBO_CARGO"].ToString());
                    lin["CTPS"] = dr["NUMER_CTPS"].ToString();
                    lin["SERIE"] = dr["SERIE_CTPS"].ToString();
                    lin["LOGRADOURO"] = (dr["LOGRA_SERVI"].ToString() + " " + dr["NRRES_SERVI"].ToString()).Trim();
                    lin["BAIRRO"] = dr["BAIRR_SERVI"].ToString();
                    lin["CEP"] = dr["CEP_SERVI"].ToString();
                    lin["CIDADE"] = dr["CIDAD_SERVI"].ToString();
                    lin["UF"] = dr["ESTAD_SERVI"].ToString();
                    lin["REMUNERACAO"] = 0;
                    lin["REMUN_13"] = 0;
                    lin["DESC_SEGURADO"] = 0;
                    tbl.Rows.Add(lin);
                }
                double bas = comum.Funcoes.StrToCurrDef(dr["BASE_INSS"].ToString(), 0);
                // The type '3' base feeds REMUN_13 and every other base feeds REMUNERACAO.
                if (dr["TIPO_FOLHA"].ToString().Equals("3"))
                    lin["REMUN_13"] = (double)lin["REMUN_13"] + bas;
                else
                    lin["REMUNERACAO"] = (double)lin["REMUNERACAO"] + bas;
                // A link with no event linked 8 has a null subquery, which adds 0.
                lin["DESC_SEGURADO"] = (double)lin["DESC_SEGURADO"] + comum.Funcoes.StrToCurrDef(dr["INSS"].ToString(), 0);
            }
            tblTrab.Dispose();
            return tbl;
        }

        private void carrTrab()
        {
            // An invalid competence stops before any query, leaving the previous load and the
            // button state as they were.
            if (!valCompet())
                return;
            utils.inicParada("Aguarde, buscando os trabalhadores...");
            FTblTrab = getTblTrab(edtCompet.Text, chBxCpt13.Checked);
            utils.finalParada();
            // The column names set below must match those created in getTblTrab.
            listTrab.DataSource = FTblTrab;
            listTrab.Columns["NOME"].Width = 250;
            foreach (string c in new string[] { "REMUNERACAO", "REMUN_13", "DESC_SEGURADO" })
            {
                listTrab.Columns[c].DefaultCellStyle.Format = "n";
                listTrab.Columns[c].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            int semPIS = 0;
            double tot = 0;
            foreach (DataRow dr in FTblTrab.Rows)
            {
                // A worker is counted as lacking a valid PIS when the PIS is not 11 digits or
                // fails Funcao.PisOK. Such workers are still loaded and written.
                if (dr["PIS"].ToString().Length != 11 || !Funcao.PisOK(dr["PIS"].ToString()))
                    semPIS++;
                tot += (double)dr["REMUNERACAO"] + (double)dr["REMUN_13"];
            }
            lblTotais.Text = "Trabalhadores: " + FTblTrab.Rows.Count.ToString() + "   Remuneração: " + tot.ToString("n") +
                (semPIS > 0 ? "   (" + semPIS.ToString() + " sem PIS/PASEP válido)" : "");
            // The file can only be generated after a load that returned rows.
            btnOk.Enabled = FTblTrab.Rows.Count > 0;
        }

        private bool valCompet()
        {
            // Prefixing day 01 validates the month and year, so "13/2024" is rejected.
            if (!Funcao.valData("01/" + edtCompet.Text))
            {
                Funcao.msgErroSimpl("Competência inválida!");
                edtCompet.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes SEFIP.RE: header of the file (00) and of the company (10); in the 13th competence
        /// with a maternity share of the 13th salary, the company's additional information (12,
        /// that deduction); the address (14) of each worker admitted in the competence; one
        /// record 30 per worker, with the amount withheld from the worker and the contribution
        /// base; and the trailer (90); 360 characters per line, in the order of the record types.
        /// Records 13 (changes to a worker's register) and 20 (service takers, for other
        /// collection codes) are not needed by the public bodies' collection.
        /// </summary>
        private void gerArquivo(string nomArq)
        {
            DateTime dtCpt = comum.Funcoes.StrToDate("01/" + edtCompet.Text);
            // The competence field is "yyyyMM", or the year followed by "13" for the 13th-salary
            // competence.
            string cpt = chBxCpt13.Checked ? dtCpt.ToString("yyyy") + "13" : dtCpt.ToString("yyyyMM");
            Instituicao inst = new Instituicao();
            inst = inst.getInstit(Empresa.Cnpj);
            // Without the institution no file is created, since the writer is opened only after
            // this check.
            if (inst == null)
            {
                Funcao.msgErroSimpl("Instituição não encontrada!");
                return;
            }
            string cnpj = num(inst.Cnpj.Value.ToString(), 14);
            string uf = alfa(inst.End_estado.Value.ToString(), 2);
            string cidade = alfa(Empresa.Cidade, 20);
            int rat = frmInss.getRAT(comum.Funcoes.StrToInt(inst.Chave.Value.ToString()));
            // Overwrites any existing file (append false) and writes in the system's default ANSI
            // code page. The finally block closes it even when writing fails.
            StreamWriter arq = new StreamWriter(nomArq, false, Encoding.Default);
            try
            {
                StringBuilder lin = new StringBuilder();
                // 00 - responsible for the file
                lin.Append("00").Append(new string(' ', 51)).Append("1").Append("1").Append(cnpj)
                   .Append(alfa(inst.Nome.Value.ToString(), 30)).Append(alfa(edtContato.Text, 20))
                   .Append(alfa(inst.End_rua.Value.ToString() + " " + inst.End_numer.Value.ToString(), 50)).Append(alfa(inst.End_bairro.Value.ToString(), 20))
                   .Append(num(inst.End_cep.Value.ToString(), 8)).Append(cidade).Append(uf).Append(num(inst.Telefone.Value.ToString(), 12))
                   .Append(alfa(edtEmail.Text.ToLower(), 60).ToLower()).Append(cpt).Append(num(edtCodRecol.Text, 3))
                   .Append(aplicFGTSEmpresa() ? "1" : " ").Append(" ").Append(new string(' ', 8)).Append("1").Append(new string(' ', 8))
                   .Append(new string(' ', 7)).Append("1").Append(cnpj).Append(new string(' ', 18)).Append("*");
                arq.WriteLine(lin.ToString());
                // 10 - company
                lin.Clear();
                // The rate from getRAT is written times ten in two digits, so 2 becomes "20". num
                // keeps the rightmost two digits.
                lin.Append("10").Append("1").Append(cnpj).Append(new string('0', 36)).Append(alfa(inst.Nome.Value.ToString(), 40))
                   .Append(alfa(inst.End_rua.Value.ToString() + " " + inst.End_numer.Value.ToString(), 50)).Append(alfa(inst.End_bairro.Value.ToString(), 20))
                   .Append(num(inst.End_cep.Value.ToString(), 8)).Append(cidade).Append(uf).Append(num(inst.Telefone.Value.ToString(), 12))
                   .Append("n").Append(num(inst.Cnae.Value.ToString(), 7)).Append("n").Append(num((rat * 10).ToString(), 2)).Append("0").Append("1")
                   .Append(num(inst.Fpas.Value.ToString(), 3)).Append(new string('0', 4)).Append(num(edtCodGPS.Text, 4)).Append(new string(' ', 5))
                   .Append(valor(0, 15)).Append(valor(0, 15)).Append(valor(0, 15)).Append("0").Append(valor(0, 14))
                   .Append(new string(' ', 3)).Append(new string(' ', 4)).Append(new string(' ', 9)).Append(new string('0', 45)).Append(new string(' ', 4)).Append("*");
                arq.WriteLine(lin.ToString());
                // 12 - additional information: deduction of the 13th salary of maternity leave
                int qtdMeses = 0;
                // Only in the 13th competence. Passing a three-column table selects per-link mode
                // over all links (empty wherAF), counting a month when it has 15 days or more of
                // leave.
                double dedMater = chBxCpt13.Checked ? getTotMaterCpt13(true, dtCpt.Year, "", new DataTable { Columns = { "CPF_SERVI", "CODIG_VINCU", "TOTAL_DEDUZ" } }, 0, 0, ref qtdMeses) : 0;
                if (dedMater > 0)
                {
                    lin.Clear();
                    lin.Append("12").Append("1").Append(cnpj).Append(new string('0', 36)).Append(valor(dedMater, 15)).Append(valor(0, 15)).Append(" ")
                       .Append(valor(0, 15)).Append(valor(0, 15)).Append(new string(' ', 11)).Append(new string(' ', 4)).Append(new string(' ', 5))
                       .Append(new string(' ', 6)).Append(new string(' ', 6)).Append(valor(0, 15)).Append(new string(' ', 6)).Append(new string(' ', 6));
                    for (int i = 0; i < 8; i++) lin.Append(valor(0, 15));
                    // Whatever the fixed fields add up to, the line is padded to 359 characters
                    // and ends with "*" at position 360.
                    lin.Append(new string(' ', 359 - lin.Length)).Append("*");
                    arq.WriteLine(lin.ToString());
                }
                DataView dv = FTblTrab.DefaultView;
                // Both worker loops walk this view, so records 14 and 30 come out in the same
                // PIS-then-admission order.
                dv.Sort = "PIS, ADMISSAO";
                // 14 - address of the workers admitted in the competence
                foreach (DataRowView drv in dv)
                {
                    DataRow dr = drv.Row;
                    // Skipped entirely in the 13th competence. Otherwise only workers admitted in
                    // the competence's month and year are written, since data gives ddMMyyyy and
                    // the end is compared to MMyyyy. Blank dates never match.
                    if (chBxCpt13.Checked || !data(dr["ADMISSAO"].ToString()).EndsWith(dtCpt.ToString("MMyyyy")))
                        continue;
                    string cat = num(dr["CATEGORIA"].ToString(), 2);
                    lin.Clear();
                    lin.Append("14").Append("1").Append(cnpj).Append(new string('0', 36)).Append(num(dr["PIS"].ToString(), 11))
                       .Append(data(dr["ADMISSAO"].ToString())).Append(cat).Append(alfa(dr["NOME"].ToString(), 70))
                       .Append(aplicFGTS(cat) ? num(dr["CTPS"].ToString(), 7) : new string(' ', 7)).Append(aplicFGTS(cat) ? num(dr["SERIE"].ToString(), 5) : new string(' ', 5))
                       .Append(alfa(dr["LOGRADOURO"].ToString(), 50)).Append(alfa(dr["BAIRRO"].ToString(), 20)).Append(num(dr["CEP"].ToString(), 8))
                       .Append(alfa(dr["CIDADE"].ToString(), 20)).Append(alfa(dr["UF"].ToString(), 2)).Append(new string(' ', 103)).Append("*");
                    arq.WriteLine(lin.ToString());
                }
                // 30 - workers, ordered by PIS and admission
                foreach (DataRowView drv in dv)
                {
                    DataRow dr = drv.Row;
                    string cat = num(dr["CATEGORIA"].ToString(), 2);
                    bool ehEmpreg = aplicFGTS(cat);
                    lin.Clear();
                    lin.Append("30").Append("1").Append(cnpj).Append(" ").Append(new string(' ', 14))
                       .Append(num(dr["PIS"].ToString(), 11)).Append(data(dr["ADMISSAO"].ToString())).Append(cat)
                       .Append(alfa(dr["NOME"].ToString(), 70)).Append(num(dr["MATRICULA"].ToString(), 11))
                       .Append(ehEmpreg ? num(dr["CTPS"].ToString(), 7) : new string(' ', 7)).Append(ehEmpreg ? num(dr["SERIE"].ToString(), 5) : new string(' ', 5))
                       .Append(ehEmpreg ? data(dr["ADMISSAO"].ToString()) : new string(' ', 8)).Append(data(dr["NASCIMENTO"].ToString()))
                       .Append(num(dr["CBO"].ToString().Length > 4 ? dr["CBO"].ToString().Substring(0, 4) : dr["CBO"].ToString(), 5))
                       .Append(valor((double)dr["REMUNERACAO"], 15)).Append(valor((double)dr["REMUN_13"], 15))
                       .Append("  ").Append("  ").Append(valor((double)dr["DESC_SEGURADO"], 15)).Append(valor(chBxCpt13.Checked ? 0 : (double)dr["REMUNERACAO"], 15))
                       .Append(valor(chBxCpt13.Checked ? 0 : (double)dr["REMUN_13"], 15)).Append(valor(chBxCpt13.Checked ? (double)dr["REMUN_13"] : 0, 15))
                       .Append(new string(' ', 98)).Append("*");
                    arq.WriteLine(lin.ToString());
                }
                // 90 - trailer
                lin.Clear();
                // 2 + 51 + 306 + 1 = 360 characters, like every other line.
                lin.Append("90").Append(new string('9', 51)).Append(new string(' ', 306)).Append("*");
                arq.WriteLine(lin.ToString());
            }
            finally
            {
                arq.Close();
                arq.Dispose();
            }
            // Reached only when writing finished without an exception.
            Funcao.msgInfoSimpl("Arquivo gerado: " + nomArq);
        }

        /// <summary>
        /// The header's FGTS flag is set when any loaded worker is in category 01 to 07. FTblTrab
        /// is already non-null here, because btnOk_Click checks it.
        /// </summary>
        private bool aplicFGTSEmpresa()
        {
            foreach (DataRow dr in FTblTrab.Rows)
                if (aplicFGTS(dr["CATEGORIA"].ToString()))
                    return true;
            return false;
        }
        #endregion

        #region Eventos
        private void frmGfip_Shown(object sender, EventArgs e)
        {
            // Runs on every show, before the user can load workers.
            forcAttCpGf();
        }

        private void btnCarregar_Click(object sender, EventArgs e)
        {
            carrTrab();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A set FBloqFech flag blocks generation, with a message to the user.
            if (frmPrincipal.FBloqFech)
            {
                Funcao.msgErroSimpl("Sistema desconfigurado para esse procedimento! Favor entrar com contato com a Zeta Sistemas");
                return;
            }
            // Nothing happens until a load has returned workers.
            if (FTblTrab == null || FTblTrab.Rows.Count == 0)
                return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "SEFIP.RE";
            // The file is written only when the user confirms a name, and the dialog is disposed
            // either way.
            if (dlg.ShowDialog() == DialogResult.OK)
                gerArquivo(dlg.FileName);
            dlg.Dispose();
        }
        #endregion
    }
}
