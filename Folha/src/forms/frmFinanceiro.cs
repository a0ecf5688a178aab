/*
 * Shows one link's payroll history in a dialog and also holds static helpers used by other forms.
 * When the form is shown, and the notice label is hidden, it loads the employee's photo and calls
 * carrResumos. carrResumos reads the summaries of the chosen period and folds their per-type
 * totals into one grid row per summary, with net pay and period totals. It then positions the grid
 * and calls carrItens, which fills the second grid with the items of the current row. The photo
 * helpers share the photo connection kept in infoBD, which conecBDFoto opens once and getBytesFoto
 * uses ahead of the main database. The Access helpers turn a DataRow into literal SQL text through
 * getVlrSQLAccess.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Financial history of a link: the payroll summaries of the chosen period with earnings,
    /// deductions and net, and the items of the summary selected; the employee's photo. With
    /// btnSelecRF visible the form returns the chosen summary (ChavResum). The static members
    /// serve the staff photos (photo database PATH_FOTOS_GDB or the main one), the period
    /// payslips and the SQL sent to Access tables on the web.
    /// </summary>
    public partial class frmFinanceiro : frmDialogo
    {
        private ServiVincul FVinc;
        private string FNome;
        /// <summary>
        /// FCptPadr and FChavFol only position the grid after a load, and FChavFol wins when both
        /// are set; btnConsultar_Click clears both so a manual query does not jump back to them.
        /// </summary>
        private string FCptPadr;
        private int FChavFol;
        /// <summary>
        /// Stays 0 unless btnSelecRF_Click stores the current summary key before closing.
        /// </summary>
        private int FChavResum = 0;

        /// <summary>
        /// Summary chosen with btnSelecRF, 0 when none.
        /// </summary>
        public int ChavResum
        {
            get { return FChavResum; }
        }

        /// <param name="vinc">Link whose history is shown</param>
        /// <param name="nome">Employee's name for the title</param>
        /// <param name="idxPadrao">Period shown first: 0 competence, 1 exercise, 2 whole history</param>
        /// <param name="cptPadr">Competence (MM/yyyy) to show and position on, or ""</param>
        /// <param name="chavFol">Payroll to position on, or 0</param>
        public frmFinanceiro(ServiVincul vinc, string nome, byte idxPadrao, string cptPadr, int chavFol = 0)
        {
            InitializeComponent();
            FVinc = vinc;
            // Null arguments become "" so the later Trim and Equals calls need no null check.
            FNome = nome == null ? "" : nome;
            FCptPadr = cptPadr == null ? "" : cptPadr.Trim();
            FChavFol = chavFol;
            // An index past the list is clamped to the last item, so 5 with three items selects 2
            // (whole history).
            cbPeriodo.SelectedIndex = Math.Min((int)idxPadrao, cbPeriodo.Items.Count - 1);
            // A competence that soNumero reduces to "" falls back to the current month in MM/yyyy
            // form.
            if (!Funcao.soNumero(FCptPadr).Equals(""))
                edtCompet.Text = FCptPadr;
            else
                edtCompet.Text = DateTime.Now.ToString("MM/yyyy");
            lblServ.Text = "Matrícula: " + FVinc.CodVincul.Value.ToString() + " - " + FNome;
        }

        #region Consulta
        /// <summary>
        /// Builds the summary grid and refreshes the totals label, the button states and the item
        /// grid.
        /// </summary>
        private void carrResumos()
        {
            // The left join keeps summaries that have no items, and the grouping yields one row
            // per summary and event type with its summed value.
            string sql = "select RF.CODIG_RESUM, F.CODIG_FOLHA, F.MES_FOLHA, F.DATA_FOLHA, F.TITUL_FOLHA, IT.TIPO_EVENT, sum(IT.VALOR_EVENT) as TOTAL " +
                "from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA left join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM " +
                "where RF.CODIG_VINCU = @p0";
            object[] vlrs = new object[] { FVinc.CodVincul.Value.ToString() };
            DateTime dtCpt = DateTime.MinValue;
            // Indexes 0 (competence) and 1 (exercise) need a valid competence; index 2 adds no
            // date filter and keeps only @p0.
            if (cbPeriodo.SelectedIndex < 2)
            {
                // The field holds MM/yyyy, so "01/" is prefixed to form a full first-of-month date
                // for validation and parsing.
                if (!Funcao.valData("01/" + edtCompet.Text))
                {
                    Funcao.msgErroSimpl("Competência inválida!");
                    edtCompet.Focus();
                    return;
                }
                dtCpt = comum.Funcoes.StrToDate("01/" + edtCompet.Text);
                DateTime dtIni = cbPeriodo.SelectedIndex == 0 ? dtCpt : new DateTime(dtCpt.Year, 1, 1);
                // For competence, first day plus one month minus one day gives the month's last
                // day (day 1 of a 30-day month gives day 30); for exercise, the range is the whole
                // calendar year of the competence.
                DateTime dtFim = cbPeriodo.SelectedIndex == 0 ? dtCpt.AddMonths(1).AddDays(-1) : new DateTime(dtCpt.Year, 12, 31);
                sql += " and F.DATA_FOLHA between @p1 and @p2";
                // Replaces the array so that @p0, @p1 and @p2 line up with the three values in
                // order.
                vlrs = new object[] { FVinc.CodVincul.Value.ToString(), dtIni, dtFim };
            }
            // Ordering by date and then summary keeps all rows of a summary together, which the
            // folding loop below depends on.
            sql += " group by RF.CODIG_RESUM, F.CODIG_FOLHA, F.MES_FOLHA, F.DATA_FOLHA, F.TITUL_FOLHA, IT.TIPO_EVENT order by F.DATA_FOLHA, RF.CODIG_RESUM";
            DataTable tblRes = utils.getTblParam(sql, vlrs);
            DataTable tbl = new DataTable();
            tbl.Columns.Add("CODIG_RESUM");
            tbl.Columns.Add("CODIG_FOLHA");
            tbl.Columns.Add("COMPETENCIA");
            tbl.Columns.Add("TITULO");
            tbl.Columns.Add("VANTAGENS", typeof(double));
            tbl.Columns.Add("DESCONTOS", typeof(double));
            tbl.Columns.Add("LIQUIDO", typeof(double));
            DataRow lin = null;
            foreach (DataRow dr in tblRes.Rows)
            {
                // A new grid row starts only when the summary key changes, so the type rows of one
                // summary accumulate into the same line.
                if (lin == null || !lin["CODIG_RESUM"].ToString().Equals(dr["CODIG_RESUM"].ToString()))
                {
                    lin = tbl.NewRow();
                    lin["CODIG_RESUM"] = dr["CODIG_RESUM"].ToString();
                    lin["CODIG_FOLHA"] = dr["CODIG_FOLHA"].ToString();
                    string cpt = dr["MES_FOLHA"].ToString();
                    // A six-character MES_FOLHA (MMyyyy) gets a slash after the month; any other
                    // length is shown unchanged. Positioning by FCptPadr matches against this
                    // text.
                    lin["COMPETENCIA"] = cpt.Length == 6 ? cpt.Insert(2, "/") : cpt;
                    lin["TITULO"] = dr["TITUL_FOLHA"].ToString();
                    // Starts the totals at zero so the double casts below work; LIQUIDO is filled
                    // in a second pass.
                    lin["VANTAGENS"] = 0;
                    lin["DESCONTOS"] = 0;
                    tbl.Rows.Add(lin);
                }
                // A summary without items arrives as a single row with a null type, so neither
                // branch matches and its line stays at zero. Types other than V and D are ignored.
                double vlr = comum.Funcoes.StrToCurr(dr["TOTAL"].ToString());
                if (dr["TIPO_EVENT"].ToString().Equals("V"))
                    lin["VANTAGENS"] = (double)lin["VANTAGENS"] + vlr;
                else if (dr["TIPO_EVENT"].ToString().Equals("D"))
                    lin["DESCONTOS"] = (double)lin["DESCONTOS"] + vlr;
            }
            tblRes.Dispose();
            // Net pay per row is earnings minus deductions, and the period totals add up every
            // row.
            double totV = 0, totD = 0;
            foreach (DataRow dr in tbl.Rows)
            {
                dr["LIQUIDO"] = (double)dr["VANTAGENS"] - (double)dr["DESCONTOS"];
                totV += (double)dr["VANTAGENS"];
                totD += (double)dr["DESCONTOS"];
            }
            listResumos.DataSource = tbl;
            listResumos.Columns["CODIG_RESUM"].Visible = false;
            listResumos.Columns["CODIG_FOLHA"].Visible = false;
            listResumos.Columns["COMPETENCIA"].HeaderText = "COMP.";
            listResumos.Columns["COMPETENCIA"].Width = 65;
            listResumos.Columns["TITULO"].HeaderText = "FOLHA";
            listResumos.Columns["TITULO"].Width = 280;
            foreach (string col in new string[] { "VANTAGENS", "DESCONTOS", "LIQUIDO" })
            {
                listResumos.Columns[col].DefaultCellStyle.Format = "n";
                listResumos.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                listResumos.Columns[col].Width = 95;
            }
            lblTotais.Text = "Totais do período - Vantagens: " + totV.ToString("n") + "   Descontos: " + totD.ToString("n") + "   Líquido: " + (totV - totD).ToString("n");
            // After binding, the grid moves to the payroll key if one was given, otherwise to the
            // competence text.
            if (FChavFol > 0)
                utils.posDGV(listResumos, "CODIG_FOLHA", FChavFol.ToString());
            else if (!Funcao.soNumero(FCptPadr).Equals(""))
                utils.posDGV(listResumos, "COMPETENCIA", FCptPadr);
            // Both actions read the current row, so they are disabled when the period has no
            // summaries.
            btnSelecRF.Enabled = tbl.Rows.Count > 0;
            btnCtChq.Enabled = tbl.Rows.Count > 0;
            // Loads the items of whichever row is current after positioning, or clears them when
            // the grid is empty.
            carrItens();
        }

        private void carrItens()
        {
            // Without a current row the item grid is unbound and left empty.
            if (listResumos.CurrentRow == null)
            {
                listItens.DataSource = null;
                return;
            }
            string sql = "select IT.CODIG_EVENT, TP.DESCR_TIPEV, IT.TIPO_EVENT, IT.QUANT_EVENT, IT.VALOR_EVENT from ITENS_RESUMO IT " +
                "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where IT.CODIG_RESUM = @p0" +
                " order by IT.TIPO_EVENT desc, IT.CODIG_EVENT";
            // The key comes from the hidden CODIG_RESUM column of the summary grid.
            listItens.DataSource = utils.getTblParam(sql, comum.Funcoes.StrToInt(listResumos.CurrentRow.Cells["CODIG_RESUM"].Value.ToString()));
            listItens.Columns["CODIG_EVENT"].HeaderText = "COD";
            listItens.Columns["CODIG_EVENT"].Width = 50;
            listItens.Columns["DESCR_TIPEV"].HeaderText = "DESCRIÇÃO";
            listItens.Columns["DESCR_TIPEV"].Width = 260;
            listItens.Columns["TIPO_EVENT"].HeaderText = "TP";
            listItens.Columns["TIPO_EVENT"].Width = 30;
            listItens.Columns["QUANT_EVENT"].HeaderText = "REF";
            listItens.Columns["QUANT_EVENT"].DefaultCellStyle.Format = "n";
            listItens.Columns["QUANT_EVENT"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listItens.Columns["VALOR_EVENT"].HeaderText = "VALOR";
            listItens.Columns["VALOR_EVENT"].DefaultCellStyle.Format = "n";
            listItens.Columns["VALOR_EVENT"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listItens.Columns["VALOR_EVENT"].Width = 95;
        }
        #endregion

        #region Eventos
        private void frmFinanceiro_Shown(object sender, EventArgs e)
        {
            // A caller without the financial menu shows the notice instead of the values.
            if (lblAviso.Visible)
            {
                tabControl1.Visible = false;
                return;
            }
            Servidor serv = new Servidor();
            // A null result leaves the picture as it is and still loads the summaries.
            serv = serv.getServidor(FVinc.CodVincul.Value.ToString());
            if (serv != null)
                exibFotoByCPF(picFoto, serv.Cpf.Value.ToString());
            carrResumos();
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            // Clears the positioning hints so the new query is not repositioned to the values
            // passed to the constructor.
            FChavFol = 0;
            FCptPadr = "";
            carrResumos();
        }

        private void cbPeriodo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only competence and exercise read the competence field.
            edtCompet.Enabled = cbPeriodo.SelectedIndex < 2;
        }

        private void listResumos_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // CellEnter fires for every cell entered, so the items also reload when moving between
            // columns of the same row.
            carrItens();
        }

        private void btnSelecRF_Click(object sender, EventArgs e)
        {
            if (listResumos.CurrentRow == null)
                return;
            // Setting DialogResult closes a modal form, and the caller reads the key through
            // ChavResum.
            FChavResum = comum.Funcoes.StrToInt(listResumos.CurrentRow.Cells["CODIG_RESUM"].Value.ToString());
            DialogResult = DialogResult.OK;
        }

        private void btnCtChq_Click(object sender, EventArgs e)
        {
            if (listResumos.CurrentRow == null)
                return;
            // The row shows MM/yyyy, so "01/" turns it into the first day; the range runs to the
            // last day of that month. The empty print type selects the default "3".
            DateTime dtCpt = comum.Funcoes.StrToDate("01/" + listResumos.CurrentRow.Cells["COMPETENCIA"].Value.ToString());
            Periodo per = new Periodo();
            per.Data1 = dtCpt;
            per.Data2 = dtCpt.AddMonths(1).AddDays(-1);
            ctChqPeriod(per, FVinc.CodVincul.Value.ToString(), "");
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            DataTable tbl = utils.getTblDGV(listResumos, true);
            if (tbl == null || tbl.Rows.Count == 0)
                return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "Financeiro_" + FVinc.CodVincul.Value.ToString() + ".xls";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Exports the grid's table with a two-line heading (registration line and
                // "Financeiro"); the pipe-delimited list names the three value columns.
                ModelPers.getExcelTbl(tbl, dlg.FileName, true, "|VANTAGENS|DESCONTOS|LIQUIDO|", true, new string[] { lblServ.Text, "Financeiro" });
                utils.abreArquiv(dlg.FileName);
            }
            dlg.Dispose();
        }
        #endregion

        #region Contracheques
        /// <summary>
        /// Prints (PDF, or tpImpr "1"/"2") the payslips of the registration for every payroll in
        /// the period.
        /// </summary>
        public static void ctChqPeriod(Periodo periodo, string matricula, string tpImpr)
        {
            if (frmPrincipal.FBloqFech)
            {
                Funcao.msgErroSimpl("Sistema bloqueado para esse tipo de impressao! Favor entrar com contato com a SYRELINSoluções");
                return;
            }
            // A null or blank tpImpr becomes "3"; otherwise the trimmed text is used, and only its
            // first character goes to TipImpr (for example "2" gives '2').
            string tipo = (tpImpr == null || tpImpr.Trim().Equals("")) ? "3" : tpImpr.Trim();
            ExecBanco exBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // Apostrophes in the registration are doubled, and dates use the connection's own SQL
            // date format. The ordering keeps each summary's items together for the per-summary
            // break on CODIG_RESUM.
            string sql = frmFolha.getSQLCtChq() + " where RF.CODIG_VINCU = '" + matricula.Replace("'", "''") + "' and F.DATA_FOLHA between '" +
                exBco.getFormDatSQL(periodo.Data1) + "' and '" + exBco.getFormDatSQL(periodo.Data2) + "' order by F.DATA_FOLHA, RF.CODIG_RESUM, IT.TIPO_EVENT desc, IT.CODIG_EVENT";
            RPMReport rep = new RPMReport("", false);
            rep.TipImpr = tipo[0];
            // The report competence is taken from the period's end date in MMyyyy form.
            RelFecham rel = new RelFecham(rep, periodo.Data2.ToString("MMyyyy"), 0);
            rel.impCtChDir(sql, tipo, false, false, false, "CODIG_RESUM");
            rel = null;
            rep = null;
        }

        /// <summary>
        /// Payslip table of the institution that prints one slip per summary with the
        /// employee's lines: rows ordered by registration, summary and item.
        /// </summary>
        public static DataTable getTblModCMM(DataTable tbl)
        {
            // Clone copies only the schema; rows are then imported in the sorted order of the
            // view.
            DataTable ret = tbl.Clone();
            DataView dv = tbl.DefaultView;
            string ord = "";
            // Only columns present in the table join the sort, so a table with CODIG_RESUM and
            // TIPO_EVENT sorts by "CODIG_RESUM, TIPO_EVENT desc". With none of them the sort is
            // empty and the view order is kept.
            foreach (string col in new string[] { "CODIG_VINCU", "CODIG_RESUM", "TIPO_EVENT", "CODIG_EVENT" })
                if (tbl.Columns.Contains(col))
                    ord += (ord.Equals("") ? "" : ", ") + col + (col.Equals("TIPO_EVENT") ? " desc" : "");
            // Changes the caller's table DefaultView sort as well, and that setting remains after
            // the return.
            dv.Sort = ord;
            foreach (DataRowView drv in dv)
                ret.ImportRow(drv.Row);
            return ret;
        }
        #endregion

        #region Fotos
        /// <summary>
        /// Opens the photo database (setting PATH_FOTOS_GDB) with the credentials of the main
        /// connection; without it photos stay in the main database.
        /// </summary>
        public static bool conecBDFoto()
        {
            // An open photo connection is reused, so only the first call reads the setting and
            // connects.
            if (infoBD.ConnFot != null)
                return true;
            string path = utils.getCfgExtra("PATH_FOTOS_GDB", -1, "");
            if (path.Equals(""))
                return false;
            try
            {
                // Firebird connection named "FOTOS" at the configured path, using the user and
                // password of the main connection.
                infoBD.ObjConeFot = new Conexao(Conexao.Banco.Firebird, "FOTOS", path, infoBD.ObjConexao.Usuario, infoBD.ObjConexao.Senha);
                infoBD.ConnFot = infoBD.ObjConeFot.getConexao();
                infoBD.ConnFot.Open();
                return true;
            }
            catch (Exception ex)
            {
                // Both fields are cleared so a later call can try again, and getBytesFoto falls
                // back to the main database in the meantime.
                infoBD.ObjConeFot = null;
                infoBD.ConnFot = null;
                Funcao.msgErroSimpl("A base de fotos " + path + " não pôde ser aberta: " + ex.Message);
                return false;
            }
        }

        private static byte[] getBytesFoto(string cpf)
        {
            DataTable tbl;
            // utils.getTblParam reaches only the main database; the photo database keeps the text.
            if (infoBD.ConnFot != null)
                tbl = infoBD.ObjConeFot.getDataSet("select FOTO_FOTO from FOTO where CPF_FOTO = '" + cpf.Replace("'", "''") + "'", ref infoBD.ConnFot).Tables[0];
            else
                tbl = utils.getTblParam("select FOTO_FOTO from FOTO where CPF_FOTO = @p0", cpf);
            byte[] ret = null;
            // Only a byte array is accepted; DBNull or a missing row returns null.
            if (tbl.Rows.Count > 0 && tbl.Rows[0][0] is byte[])
                ret = (byte[])tbl.Rows[0][0];
            tbl.Dispose();
            return ret;
        }

        /// <summary>
        /// Shows the photo stored for the CPF (blank when there is none).
        /// </summary>
        public static void exibFotoByCPF(PictureBox pic, string cpf)
        {
            // The old image is disposed before replacement to release its resources, and the box
            // stays blank if no new photo loads.
            if (pic.Image != null)
            {
                pic.Image.Dispose();
                pic.Image = null;
            }
            // Photos are keyed by the CPF's digits only, as in deArqParaFoto and expFotoDir.
            byte[] foto = getBytesFoto(Funcao.soNumero(cpf));
            if (foto == null || foto.Length == 0)
                return;
            try
            {
                using (MemoryStream ms = new MemoryStream(foto))
                    pic.Image = new Bitmap(Image.FromStream(ms));
            }
            catch (ArgumentException)
            {
                // Bytes that are not a readable image raise ArgumentException and leave the
                // picture blank.
                pic.Image = null;
            }
        }

        /// <summary>
        /// Stores the image file as the photo of the CPF.
        /// </summary>
        public static void deArqParaFoto(string arquivo, string cpf)
        {
            // A missing file is ignored without a message.
            if (!File.Exists(arquivo))
                return;
            infoBD.gravFoto(File.ReadAllBytes(arquivo), Funcao.soNumero(cpf));
        }

        /// <summary>
        /// Writes the photos of the employees to the folder as &lt;CPF&gt;.jpg.
        /// </summary>
        public static void expFotoDir(string dir)
        {
            // The result is ignored: without a photo database, getBytesFoto reads from the main
            // one.
            conecBDFoto();
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            // Grouping by CPF gives each CPF only once, even when several employees share it.
            DataSet ds = infoBD.ObjConexao.getDataSet("select S.CPF_SERVI from SERVIDOR S where S.CPF_SERVI is not null group by S.CPF_SERVI", ref infoBD.Conn);
            int qtd = 0;
            utils.inicParada("Aguarde, exportando as fotos...");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Lets the user stop the export, and the photos already written stay in the
                // folder.
                if (utils.cancParada(ds.Tables[0].Rows.Count, true))
                    break;
                string cpf = Funcao.soNumero(dr[0].ToString());
                if (cpf.Equals(""))
                    continue;
                byte[] foto = getBytesFoto(cpf);
                if (foto == null || foto.Length == 0)
                    continue;
                // Every photo is written with the .jpg extension whatever its format, and an
                // existing file of the same name is overwritten.
                File.WriteAllBytes(Path.Combine(dir, cpf + ".jpg"), foto);
                qtd++;
            }
            utils.finalParada();
            ds.Dispose();
            Funcao.msgInfoSimpl(qtd.ToString() + " foto(s) exportada(s) para " + dir);
        }
        #endregion

        #region Cadastro
        /// <summary>
        /// Sets the employee's short name (APELI_SERVI) to the first and the last name.
        /// </summary>
        public static void ajustApelid(ExecBanco exBco, DataRow reg)
        {
            // Uppercases the name and splits it on spaces, dropping empty parts, so "  x y z "
            // gives "X Z"; a single-word name stays on its own.
            string[] partes = reg["NOMES_SERVI"].ToString().Trim().ToUpper().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length == 0)
                return;
            string apelido = partes[0];
            if (partes.Length > 1)
                apelido += " " + partes[partes.Length - 1];
            // Longer results are cut to 40 characters.
            if (apelido.Length > 40)
                apelido = apelido.Substring(0, 40);
            IDbCommand cmd = exBco.ObjConexao.getCommand();
            cmd.Connection = exBco.Conn;
            cmd.CommandText = "update SERVIDOR set APELI_SERVI = @apelido where CODIG_SERVI = @chave";
            IDbDataParameter prm = exBco.ObjConexao.getParam();
            prm.ParameterName = "@apelido";
            prm.Value = apelido;
            cmd.Parameters.Add(prm);
            prm = exBco.ObjConexao.getParam();
            prm.ParameterName = "@chave";
            prm.Value = comum.Funcoes.StrToInt(reg["CODIG_SERVI"].ToString());
            cmd.Parameters.Add(prm);
            // The connection is opened only if it was closed, and closed only when this method
            // opened it, so the caller's connection state is kept.
            bool abriu = false;
            if (exBco.Conn.State != ConnectionState.Open)
            {
                exBco.Conn.Open();
                abriu = true;
            }
            cmd.ExecuteNonQuery();
            cmd.Dispose();
            if (abriu)
                exBco.Conn.Close();
        }
        #endregion

        #region SQL para as tabelas Access
        private static string getVlrSQLAccess(object vlr)
        {
            // Null and DBNull become the SQL null literal.
            if (vlr == null || vlr == DBNull.Value)
                return "null";
            if (vlr is DateTime)
                return "#" + ((DateTime)vlr).ToString("MM/dd/yyyy HH:mm:ss") + "#";
            if (vlr is int || vlr is long || vlr is short || vlr is decimal || vlr is double || vlr is float)
                return Convert.ToString(vlr, System.Globalization.CultureInfo.InvariantCulture);
            // Everything else, bool included, becomes a quoted string with apostrophes doubled, so
            // a'b becomes 'a''b'.
            return "'" + vlr.ToString().Replace("'", "''") + "'";
        }

        /// <summary>
        /// "insert into" of the row in the Access table, leaving out the columns in cposFora.
        /// </summary>
        public static string getSqlInsertAccess(string[] cposFora, DataRow linha, string tabela)
        {
            string cpos = "", vlrs = "";
            foreach (DataColumn col in linha.Table.Columns)
            {
                // A null cposFora excludes nothing; columns keep the order of the row's table.
                if (cposFora != null && Array.IndexOf(cposFora, col.ColumnName) >= 0)
                    continue;
                cpos += (cpos.Equals("") ? "" : ", ") + col.ColumnName;
                vlrs += (vlrs.Equals("") ? "" : ", ") + getVlrSQLAccess(linha[col]);
            }
            return "insert into " + tabela + " (" + cpos + ") values (" + vlrs + ")";
        }

        /// <summary>
        /// "update" of the row in the Access table: the columns listed in cposModif ("|A|B|", or
        /// all when empty) by the key columns.
        /// </summary>
        public static string getSqlUpdateAccess(DataRow linha, string tabela, string[] chaves, string cposModif)
        {
            string sets = "", wher = "";
            foreach (DataColumn col in linha.Table.Columns)
            {
                // Key columns are never in the set list, and chaves must not be null because
                // Array.IndexOf throws on a null array.
                if (Array.IndexOf(chaves, col.ColumnName) >= 0)
                    continue;
                // cposModif must carry pipes on both sides of each name, as in "|A|B|"; null or
                // blank updates every non-key column.
                if (cposModif != null && !cposModif.Trim().Equals("") && !cposModif.Contains("|" + col.ColumnName + "|"))
                    continue;
                sets += (sets.Equals("") ? "" : ", ") + col.ColumnName + " = " + getVlrSQLAccess(linha[col]);
            }
            foreach (string chave in chaves)
                wher += (wher.Equals("") ? "" : " and ") + chave + " = " + getVlrSQLAccess(linha[chave]);
            return "update " + tabela + " set " + sets + " where " + wher;
        }
        #endregion
    }
}
