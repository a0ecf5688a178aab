/*
 * Builds one row per worker with the payroll base and amount beside the declared base and amount,
 * then the difference, and shows it in a grid that can be exported. btnOk_Click validates the
 * competence and, for option 1, asks for the RE file. It calls getTblFolha to start the table from
 * the payroll, then adds the declared side with addSefip or addESocial. All three fill rows
 * through getLinCpf, which finds or creates a zeroed row per CPF, and addSefip also matches rows
 * by PIS. The static helpers only share getDataCompet and are called from elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Compares, worker by worker, what the payroll of a competence holds with what was declared:
    /// opc "1" the SEFIP.RE file validated by the SEFIP program, "2" the INSS base and amount of
    /// the eSocial S-1200 returns, "3" the IRRF of the eSocial S-1210 returns. Also holds the
    /// employer-contribution helpers used by the payroll summaries.
    /// </summary>
    public partial class frmCompSefip : frmDialogo
    {
        /// <summary>
        /// FOpc picks the declared source and which difference is computed; FInsti restricts the
        /// eSocial batches; FESocial reads the returns of each batch.
        /// </summary>
        private string FOpc;
        private Instituicao FInsti;
        private frmESocial FESocial;

        public frmCompSefip(string opc, Instituicao insti, frmESocial fESocial)
        {
            InitializeComponent();
            FOpc = opc;
            FInsti = insti;
            FESocial = fESocial;
            // The previous month is filled in only when the mask holds no digits.
            if (Funcao.soNumero(edtCompet.Text).Equals(""))
                edtCompet.Text = DateTime.Now.AddMonths(-1).ToString("MM/yyyy");
        }

        /// <summary>
        /// Employer INSS amount of one part of the competence's base (ehSemDec: base without the
        /// 13th salary; otherwise the 13th base) at the payroll employer rate (20% or the
        /// reduced rate, plus RAT x FAP). percRAT gets RAT x FAP; vlrRAT and basCalc accumulate
        /// the RAT amount and the base used. codInsti "0" is the main institution.
        /// </summary>
        public static double getCalcAjustPatron(string compet, bool ehSemDec, ResGFIP resGFIP, ref double percRAT, ref double vlrRAT, ref double basCalc, string codInsti)
        {
            // A non-numeric codInsti becomes 0, the main institution.
            int chavInsti = Funcoes.StrToIntDef(codInsti, 0);
            DateTime dtBase = getDataCompet(compet);
            // RAT times FAP: for example, RAT 2 and FAP 1.5 give a rate of 3.
            double rat = frmInss.getRAT(chavInsti) * frmInss.getFAP(chavInsti, dtBase);
            double percPatr = resGFIP.PercPatrFol;
            // A zero employer rate in resGFIP is replaced by utils.getPercPatr for the competence
            // and institution.
            if (percPatr == 0)
                percPatr = utils.getPercPatr(true, dtBase, chavInsti);
            double baseParte = ehSemDec ? resGFIP.BasCalSemDec : resGFIP.BasCalDec;
            percRAT = Math.Round(rat, 4);
            // Example: base 10,000 at rate 3 adds 300 to vlrRAT, and at percPatr 20 the method
            // returns 2,000. percRAT is overwritten on each call while vlrRAT and basCalc
            // accumulate, so the two parts can be summed by calling twice with the same variables.
            vlrRAT += Math.Round(baseParte * rat / 100, 2);
            basCalc += baseParte;
            return Math.Round(baseParte * percPatr / 100, 2);
        }

        /// <summary>
        /// Adds a special-retirement base to the row of its rate (columns PERC and BASE),
        /// creating the table on first use.
        /// </summary>
        public static void addRowAposEspec(ref DataTable tbl, double valor, string perc)
        {
            // The table is passed by ref so the caller's null variable receives the new table.
            if (tbl == null)
            {
                tbl = new DataTable("APOS_ESPEC");
                tbl.Columns.Add("PERC");
                tbl.Columns.Add("BASE");
            }
            // Bases are kept as text and summed through StrToCurrDef: a row holding "1000" plus
            // 500 becomes "1500".
            DataRow lin = utils.getLinhaTBL(tbl, "PERC", perc);
            if (lin == null)
                tbl.Rows.Add(perc, valor.ToString());
            else
                lin["BASE"] = (Funcoes.StrToCurrDef(lin["BASE"].ToString(), 0) + valor).ToString();
        }

        /// <summary>
        /// True when some maternity leave (leave type situation 2) runs in the competence, so the
        /// maternity pay event is deducted as maternity pay.
        /// </summary>
        public static bool temIncidSM(string compet)
        {
            // A leave counts when its period overlaps the month: it starts on or before the last
            // day and has no end or ends on or after the first day. For "13/yyyy" that month is
            // December.
            DateTime ini = getDataCompet(compet);
            DateTime fim = ini.AddMonths(1).AddDays(-1);
            string sql = "select count(AF.CODIG_VINCU) from AFAST_MATERNIDADE AF join TIPOAFASTAM TPAF on AF.TIPOS_AFAST = TPAF.CODIG_TIPAF" +
                " where TPAF.SITUA_TIPAF = '2' and AF.INICI_MATER <= @p0" +
                " and (AF.FINAL_MATER is null or AF.FINAL_MATER >= @p1)";
            // The parameters are passed in the order of the placeholders: @p0 is the last day and
            // @p1 the first.
            DataTable tblCont = utils.getTblParam(sql, fim, ini);
            bool tem = tblCont.Rows.Count > 0 && Funcoes.StrToIntDef(tblCont.Rows[0][0].ToString(), 0) > 0;
            tblCont.Dispose();
            return tem;
        }

        /// <summary>
        /// First day of a competence "MM/yyyy"; the 13th ("13/yyyy") counts as December.
        /// </summary>
        private static DateTime getDataCompet(string compet)
        {
            string num = Funcao.soNumero(compet);
            // With fewer than six digits the current date and time are returned instead of a first
            // day.
            if (num.Length < 6)
                return DateTime.Now;
            string mes = num.Substring(0, 2);
            if (mes.Equals("13"))
                mes = "12";
            return Funcoes.StrToDate("01/" + mes + "/" + num.Substring(2, 4));
        }

        /// <summary>
        /// Payroll totals per CPF: base (INSS or IRRF) and the amount of the event linked as INSS
        /// (8) or IRRF (10).
        /// </summary>
        private DataTable getTblFolha(string compet, bool ehIRRF)
        {
            // The base column and the linked event are chosen together, so the base and the amount
            // always refer to the same tax.
            string cpoBase = ehIRRF ? "RF.BASE_IRRF" : "RF.BASE_INSS";
            int evVinc = ehIRRF ? 10 : 8;
            string sql = "select S.CPF_SERVI, S.PASEP_SERVI, S.NOMES_SERVI, RF.CODIG_RESUM, " + cpoBase + " as BASE," +
                " (select sum(IT.VALOR_EVENT) from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                " where IT.CODIG_RESUM = RF.CODIG_RESUM and TP.EVVIN_TIPEV = @p0) as VALOR" +
                " from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA" +
                " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                " where F.MES_FOLHA = @p1";
            // MES_FOLHA is compared with the digits only, e.g. "03/2023" becomes "032023".
            DataTable tblFol = utils.getTblParam(sql, evVinc, Funcao.soNumero(compet));
            DataTable tbl = novaTblComp();
            // Several payroll summaries with the same CPF (several bonds or payrolls) are added
            // into one row; the PIS of the last one is kept.
            foreach (DataRow dr in tblFol.Rows)
            {
                DataRow lin = getLinCpf(tbl, Funcao.soNumero(dr["CPF_SERVI"].ToString()), dr["NOMES_SERVI"].ToString());
                lin["PIS"] = Funcao.soNumero(dr["PASEP_SERVI"].ToString());
                // A summary with no linked event has a null sum, which StrToCurrDef turns into 0.
                lin["BASE_FOLHA"] = Funcoes.StrToCurrDef(lin["BASE_FOLHA"].ToString(), 0) + Funcoes.StrToCurrDef(dr["BASE"].ToString(), 0);
                lin["VALOR_FOLHA"] = Funcoes.StrToCurrDef(lin["VALOR_FOLHA"].ToString(), 0) + Funcoes.StrToCurrDef(dr["VALOR"].ToString(), 0);
            }
            tblFol.Dispose();
            return tbl;
        }

        /// <summary>
        /// DIFERENCA is left null here and filled only after both sides are added.
        /// </summary>
        private static DataTable novaTblComp()
        {
            DataTable tbl = new DataTable("COMPARACAO");
            tbl.Columns.Add("CPF");
            tbl.Columns.Add("PIS");
            tbl.Columns.Add("NOME");
            tbl.Columns.Add("BASE_FOLHA", typeof(double));
            tbl.Columns.Add("BASE_DECLARADA", typeof(double));
            tbl.Columns.Add("VALOR_FOLHA", typeof(double));
            tbl.Columns.Add("VALOR_DECLARADO", typeof(double));
            tbl.Columns.Add("DIFERENCA", typeof(double));
            return tbl;
        }

        /// <summary>
        /// Rows are found by CPF. New rows start at zero so the (double) casts that add to them
        /// never meet DBNull.
        /// </summary>
        private static DataRow getLinCpf(DataTable tbl, string cpf, string nome)
        {
            DataRow lin = utils.getLinhaTBL(tbl, "CPF", cpf);
            if (lin == null)
            {
                lin = tbl.NewRow();
                lin["CPF"] = cpf;
                lin["NOME"] = nome;
                lin["BASE_FOLHA"] = 0;
                lin["BASE_DECLARADA"] = 0;
                lin["VALOR_FOLHA"] = 0;
                lin["VALOR_DECLARADO"] = 0;
                tbl.Rows.Add(lin);
            }
            return lin;
        }

        /// <summary>
        /// eSocial side: the returns of the competence's S-1200 (INSS) or S-1210 (IRRF) batches.
        /// </summary>
        private void addESocial(DataTable tbl, string compet, bool ehIRRF)
        {
            string num = Funcao.soNumero(compet);
            // The batch competence is yyyyMM, e.g. "03/2023" gives 202303; for the 13th
            // ("13/2023") it is only the year, 2023.
            string cptInt = num.Substring(2, 4) + num.Substring(0, 2);
            if (num.StartsWith("13"))
                cptInt = num.Substring(2, 4);
            string sql = "select ES.CODIG_ESOCI, ES.TABEL_ESOCI from ESOCIAL ES where ES.CODIG_INSTI = @p0 and ";
            if (ehIRRF)
                sql += "ES.TABEL_ESOCI = 'S-1210' and ES.COMPE_PGTO = @p1";
            else
                sql += "ES.TABEL_ESOCI like 'S-120%' and ES.COMPE_REMUN = @p1";
            DataTable tblEsoc = utils.getTblParam(sql, Funcoes.StrToInt(FInsti.Chave.Value.ToString()), Funcoes.StrToInt(cptInt));
            foreach (DataRow dr in tblEsoc.Rows)
            {
                // Called once per batch with the batch count.
                utils.cancParada(tblEsoc.Rows.Count, false);
                DataTable ret = FESocial.getTblINSSEsoc(dr["CODIG_ESOCI"].ToString(), dr["TABEL_ESOCI"].ToString(), false);
                foreach (DataRow r in ret.Rows)
                {
                    // A return table without a CPF column adds nothing.
                    if (!ret.Columns.Contains("CPF"))
                        break;
                    DataRow lin = getLinCpf(tbl, Funcao.soNumero(r["CPF"].ToString()), ret.Columns.Contains("NOME") ? r["NOME"].ToString() : "");
                    if (ehIRRF)
                    {
                        // For IRRF the declared amount is the monthly tax plus the 13th-salary
                        // tax; the declared base is not filled.
                        lin["VALOR_DECLARADO"] = (double)lin["VALOR_DECLARADO"] + somaCols(r, "IRRF_DEVIDO", "IRRF_DEVIDO_13");
                    }
                    else
                    {
                        // For INSS the declared base adds the parts without and with the 13th; the
                        // amount uses INSS_DEVIDO alone because the second column name is empty.
                        lin["BASE_DECLARADA"] = (double)lin["BASE_DECLARADA"] + somaCols(r, "BASE_ESOC_SEM13", "BASE_ESOC_13");
                        lin["VALOR_DECLARADO"] = (double)lin["VALOR_DECLARADO"] + somaCols(r, "INSS_DEVIDO", "");
                    }
                }
                ret.Dispose();
            }
            tblEsoc.Dispose();
        }

        /// <summary>
        /// An empty column name, or a column the row's table does not have, contributes 0.
        /// </summary>
        private static double somaCols(DataRow r, string col1, string col2)
        {
            double v = 0;
            if (!col1.Equals("") && r.Table.Columns.Contains(col1))
                v += Funcoes.StrToCurrDef(r[col1].ToString(), 0);
            if (!col2.Equals("") && r.Table.Columns.Contains(col2))
                v += Funcoes.StrToCurrDef(r[col2].ToString(), 0);
            return v;
        }

        /// <summary>
        /// SEFIP side: the worker records (type 30) of SEFIP.RE, matched by PIS: remuneration
        /// without and with the 13th salary (positions 168-182 and 183-197, in cents) and the
        /// amount withheld from the worker (202-216).
        /// </summary>
        private void addSefip(DataTable tbl, string arqRE)
        {
            string[] linhas = File.ReadAllLines(arqRE, Encoding.Default);
            foreach (string l in linhas)
            {
                // Only type 30 lines long enough to hold the last field read, 216 characters, are
                // used.
                if (l.Length < 216 || !l.StartsWith("30"))
                    continue;
                // Offsets are zero-based, so Substring(32, 11) reads positions 33 to 43.
                string pis = Funcao.soNumero(l.Substring(32, 11));
                DataRow lin = null;
                // Rows are keyed by CPF, so a worker is matched by scanning for the PIS. An
                // unmatched PIS gets a row whose CPF is "PIS " plus the number, which keeps it
                // apart from real CPFs.
                foreach (DataRow r in tbl.Rows)
                    if (r["PIS"].ToString().Equals(pis))
                    {
                        lin = r;
                        break;
                    }
                if (lin == null)
                {
                    lin = getLinCpf(tbl, "PIS " + pis, l.Substring(53, 70).Trim());
                    lin["PIS"] = pis;
                }
                // Amounts are in cents: "000000000123456" adds 1234.56.
                lin["BASE_DECLARADA"] = (double)lin["BASE_DECLARADA"] + Funcoes.StrToCurrDef(Funcao.soNumero(l.Substring(167, 15)), 0) / 100 +
                                        Funcoes.StrToCurrDef(Funcao.soNumero(l.Substring(182, 15)), 0) / 100;
                lin["VALOR_DECLARADO"] = (double)lin["VALOR_DECLARADO"] + Funcoes.StrToCurrDef(Funcao.soNumero(l.Substring(201, 15)), 0) / 100;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The 13th is validated as December of its year: "13/2023" is tested as "01/12/2023".
            if (!Funcao.valData("01/" + (edtCompet.Text.StartsWith("13") ? "12" + edtCompet.Text.Substring(2) : edtCompet.Text)))
            {
                Funcao.msgErroSimpl("Competência inválida!");
                return;
            }
            string arqRE = "";
            // Only option 1 needs a file; closing the dialog without one returns before any work
            // starts.
            if (FOpc.Equals("1"))
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "Informe o arquivo SEFIP.RE validado pelo programa SEFIP";
                dlg.Filter = "Arquivo SEFIP|SEFIP.RE;*.RE|Todos os arquivos|*.*";
                if (dlg.ShowDialog() == DialogResult.OK)
                    arqRE = dlg.FileName;
                dlg.Dispose();
                if (arqRE.Equals(""))
                    return;
            }
            utils.inicParada("Aguarde, comparando...");
            DataTable tbl;
            // finally ends the wait indicator even when a query or the file read throws.
            try
            {
                tbl = getTblFolha(edtCompet.Text, FOpc.Equals("3"));
                if (FOpc.Equals("1"))
                    addSefip(tbl, arqRE);
                else
                    addESocial(tbl, edtCompet.Text, FOpc.Equals("3"));
                foreach (DataRow r in tbl.Rows)
                {
                    // For IRRF the amounts are compared, because only the declared amount is
                    // filled; for the other options the bases are compared.
                    if (FOpc.Equals("3"))
                        r["DIFERENCA"] = Math.Round((double)r["VALOR_FOLHA"] - (double)r["VALOR_DECLARADO"], 2);
                    else
                        r["DIFERENCA"] = Math.Round((double)r["BASE_FOLHA"] - (double)r["BASE_DECLARADA"], 2);
                }
            }
            finally
            {
                utils.finalParada();
            }
            // The filter and sort are applied to the view and ToTable copies the result, so the
            // grid shows only those rows and tbl can be disposed.
            if (chBxSoDiverg.Checked)
                tbl.DefaultView.RowFilter = "DIFERENCA <> 0";
            tbl.DefaultView.Sort = "NOME";
            listComp.DataSource = tbl.DefaultView.ToTable();
            listComp.Columns["BASE_FOLHA"].DefaultCellStyle.Format = "n";
            listComp.Columns["BASE_DECLARADA"].DefaultCellStyle.Format = "n";
            listComp.Columns["VALOR_FOLHA"].DefaultCellStyle.Format = "n";
            listComp.Columns["VALOR_DECLARADO"].DefaultCellStyle.Format = "n";
            listComp.Columns["DIFERENCA"].DefaultCellStyle.Format = "n";
            listComp.Columns["NOME"].Width = 250;
            // New-row entry is off in the grid, so the count is exactly the rows listed.
            lblQtde.Text = "Registros: " + listComp.Rows.Count.ToString();
            tbl.Dispose();
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Exports the rows as the grid holds them, so the divergence filter and the name order
            // carry over.
            if (listComp.Rows.Count == 0)
                return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Planilha Excel|*.xls";
            dlg.FileName = "Comparacao_" + Funcao.soNumero(edtCompet.Text) + ".xls";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ModelPers.getExcelTbl(utils.getTblDGV(listComp), dlg.FileName, true, "", true, null);
                utils.abreArquiv(dlg.FileName);
            }
            dlg.Dispose();
        }
    }
}
