/*
 * Serves as both a staff filter and a free SQL query window, and the constructor's flag chooses
 * the mode. In filter mode, montWher turns the on-screen fields into one condition joined with
 * "and". pesqFiltro uses that condition to fill the grid, and btnOk_Click hands it to the caller
 * through SqlWher. In query mode, execConsulta runs the editor's text against an OleDb file
 * connection or through Conexao/ExecBanco; select/with statements fill the grid and other
 * statements report their result in a message. Combos and scripts are loaded in Shown rather than
 * in the constructor, and gerArquivo exports whatever the grid holds in either mode.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Filter and query screen.
    /// As a filter (ehFiltro true) the user picks matrícula, name, CPF, lotação, cargo and
    /// admission period; Pesquisar lists the staff found and OK leaves the condition in SqlWher
    /// (columns of SERVI_VINCU SV and SERVIDOR S).
    /// As a query (ehFiltro false) the user runs SQL on a database: tpBase "1" the connection in
    /// objCnx/Conn (the system's database when none is given), "2" and "3" the Access file in
    /// edtDirPadrao. With softImport ("1" Gerasys, "2" Aspec, "3" Fiorili) the scripts in the
    /// import folder can be loaded into the editor.
    /// In both ways the grid listDetalhes can be written to TXT, CSV or Excel.
    /// </summary>
    public partial class frmFiltCons : frmDialogo
    {
        /// <summary>
        /// Set once in the constructor; it decides which panel is visible and whether Executar
        /// searches or runs SQL.
        /// </summary>
        private bool FEhFiltro;
        /// <summary>
        /// When true, montWher adds the SITUA_SERVI = '1' condition before any field-based one.
        /// </summary>
        private bool FSoAtivos;
        /// <summary>
        /// Trimmed and never null; only "2" and "3" send execConsulta to the file branch and show
        /// the file picker controls.
        /// </summary>
        private string FTpBase;
        /// <summary>
        /// When empty, the script combo stays hidden and carrScripts is never called.
        /// </summary>
        private string FSoftImport;
        /// <summary>
        /// Changes only when btnOk_Click gets a valid condition, so a cancelled or failed dialog
        /// leaves it as it was.
        /// </summary>
        private string FSqlWher = "";

        /// <summary>
        /// When objCnx is null, execConsulta uses infoBD.ObjConexao with infoBD.Conn; otherwise it
        /// uses objCnx with Conn. Conn is passed by ref, so the called methods may replace it.
        /// Callers set both after construction and before running a query.
        /// </summary>
        public Conexao objCnx = null;
        public IDbConnection Conn = null;

        /// <summary>
        /// Condition built by the filter (without "where"); empty when nothing was informed.
        /// </summary>
        public string SqlWher
        {
            get { return FSqlWher; }
            set { FSqlWher = value; }
        }

        /// <summary>
        /// Only stores the mode and sets visibility; a null tpBase or softImport becomes "", so
        /// later Equals calls never meet null.
        /// </summary>
        public frmFiltCons(bool ehFiltro, bool soAtivos, string tpBase, string softImport)
        {
            InitializeComponent();
            FEhFiltro = ehFiltro;
            FSoAtivos = soAtivos;
            FTpBase = tpBase == null ? "" : tpBase.Trim();
            FSoftImport = softImport == null ? "" : softImport.Trim();

            gbFiltro.Visible = FEhFiltro;
            pnlConsulta.Visible = !FEhFiltro;
            btnOk.Visible = FEhFiltro;
            if (FEhFiltro)
            {
                Text = "Filtro simplificado";
                btnExecutar.Text = "&Pesquisar";
            }
            else
            {
                Text = "Consulta à base de dados";
                btnExecutar.Text = "&Executar (F9)";
                // The file path controls appear only for types "2" and "3", matching the branch
                // taken in execConsulta.
                bool ehArqAcess = FTpBase.Equals("2") || FTpBase.Equals("3");
                lblDirPadrao.Visible = ehArqAcess;
                edtDirPadrao.Visible = ehArqAcess;
                btnDirPadrao.Visible = ehArqAcess;
                lblScripts.Visible = !FSoftImport.Equals("");
                cbScripts.Visible = !FSoftImport.Equals("");
            }
        }

        #region Filtro
        private class ItemCombo
        {
            public string Codigo;
            public string Descricao;
            public override string ToString()
            {
                return Codigo.Equals("") ? Descricao : Codigo + " - " + Descricao;
            }
        }

        private static void carrCombo(ComboBox cb, string sql)
        {
            cb.Items.Clear();
            ItemCombo todos = new ItemCombo();
            todos.Codigo = "";
            todos.Descricao = "(Todos)";
            cb.Items.Add(todos);
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (ds != null && ds.Tables.Count > 0)
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemCombo it = new ItemCombo();
                    it.Codigo = dr[0].ToString().Trim();
                    it.Descricao = dr[1].ToString().Trim();
                    cb.Items.Add(it);
                }
            if (ds != null)
                ds.Dispose();
            cb.SelectedIndex = 0;
        }

        private static string getCodCombo(ComboBox cb)
        {
            if (cb.SelectedItem == null)
                return "";
            return ((ItemCombo)cb.SelectedItem).Codigo;
        }

        /// <summary>
        /// Doubles embedded single quotes and wraps the result in quotes, so O'Neil becomes
        /// 'O''Neil'.
        /// </summary>
        private static string getTxtSQL(string txt)
        {
            return "'" + txt.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Joins conditions with " and " only after the first one: "" plus "A" gives "A", then
        /// adding "B" gives "A and B".
        /// </summary>
        private static void addCond(ref string wher, string cond)
        {
            wher += (wher.Equals("") ? "" : " and ") + cond;
        }

        /// <summary>
        /// Builds the condition from the fields on screen; returns false with a message when a
        /// field is invalid.
        /// </summary>
        private bool montWher(ref string wher)
        {
            // Cleared first; callers use wher only when true is returned, because a validation
            // failure may leave part of a condition in it.
            wher = "";
            // Used here only to format the admission dates in the form the database expects.
            ExecBanco exBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            if (FSoAtivos)
                addCond(ref wher, "SV.SITUA_SERVI = '1'");
            if (!edtMatric.Text.Trim().Equals(""))
                addCond(ref wher, "SV.CODIG_VINCU = " + getTxtSQL(edtMatric.Text.Trim()));
            if (!edtNome.Text.Trim().Equals(""))
                addCond(ref wher, "S.NOMES_SERVI like " + getTxtSQL(edtNome.Text.Trim().ToUpper() + "%"));
            // Only the digits count, so a field holding nothing but mask characters is treated as
            // empty and adds no condition.
            if (!Funcao.soNumero(edtCPF.Text).Equals(""))
            {
                if (!Funcao.cpf_cnpjOK(Funcao.soNumero(edtCPF.Text)))
                {
                    Funcao.msgErroSimpl("CPF inválido!");
                    edtCPF.Focus();
                    return false;
                }
                addCond(ref wher, "S.CPF_SERVI = " + getTxtSQL(Funcao.soNumero(edtCPF.Text)));
            }
            if (!getCodCombo(cbSecret).Equals(""))
                addCond(ref wher, "SV.CODIG_EMPRE = " + getTxtSQL(getCodCombo(cbSecret)));
            if (!getCodCombo(cbSecao).Equals(""))
                addCond(ref wher, "SV.SECAO_SERVI = " + getTxtSQL(getCodCombo(cbSecao)));
            if (!getCodCombo(cbSetor).Equals(""))
                addCond(ref wher, "SV.CODIG_SETOR = " + getTxtSQL(getCodCombo(cbSetor)));
            if (!getCodCombo(cbCargo).Equals(""))
                addCond(ref wher, "SV.FUNCA_SERVI = " + getTxtSQL(getCodCombo(cbCargo)));
            bool temIni = !Funcao.soNumero(edtAdmIni.Text).Equals("");
            bool temFim = !Funcao.soNumero(edtAdmFim.Text).Equals("");
            // Both dates are checked before either condition is added, and focus goes to the start
            // field even when only the end date is bad. The limits that follow are inclusive.
            if ((temIni && !Funcao.valData(edtAdmIni.Text)) || (temFim && !Funcao.valData(edtAdmFim.Text)))
            {
                Funcao.msgErroSimpl("Período de admissão inválido!");
                edtAdmIni.Focus();
                return false;
            }
            if (temIni)
                addCond(ref wher, "SV.DTADM_SERVI >= '" + exBco.getFormDatSQL(DateTime.ParseExact(edtAdmIni.Text, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)) + "'");
            if (temFim)
                addCond(ref wher, "SV.DTADM_SERVI <= '" + exBco.getFormDatSQL(DateTime.ParseExact(edtAdmFim.Text, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)) + "'");
            return true;
        }

        private void pesqFiltro()
        {
            string wher = "";
            // On invalid input the grid is left untouched.
            if (!montWher(ref wher))
                return;
            // The inner join lists only vínculos that have a matching SERVIDOR row, sorted by
            // name.
            string sql = "select SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, SV.DTADM_SERVI from SERVI_VINCU SV " +
                         "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI";
            if (!wher.Equals(""))
                sql += " where " + wher;
            sql += " order by S.NOMES_SERVI";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // The captions are set by column name, so they depend on the select list above keeping
            // these columns.
            listDetalhes.DataSource = ds.Tables[0];
            listDetalhes.Columns["CODIG_VINCU"].HeaderText = "Matrícula";
            listDetalhes.Columns["NOMES_SERVI"].HeaderText = "Nome";
            listDetalhes.Columns["NOMES_SERVI"].Width = 320;
            listDetalhes.Columns["CPF_SERVI"].HeaderText = "CPF";
            listDetalhes.Columns["DTADM_SERVI"].HeaderText = "Admissão";
            lblQtde.Text = "Registros: " + ds.Tables[0].Rows.Count.ToString();
        }
        #endregion

        #region Consulta
        private string getArqAcess()
        {
            // A relative path is resolved against the application's startup folder; an empty field
            // stays empty, which File.Exists then rejects.
            string arq = edtDirPadrao.Text.Trim();
            if (!arq.Equals("") && !Path.IsPathRooted(arq))
                arq = Path.Combine(Application.StartupPath, arq);
            return arq;
        }

        private void execConsulta()
        {
            // Selected text runs alone, so the editor can hold several statements. One trailing
            // semicolon is removed: "select 1;" becomes "select 1".
            string sql = edtSQL.SelectionLength > 0 ? edtSQL.SelectedText.Trim() : edtSQL.Text.Trim();
            if (sql.EndsWith(";"))
                sql = sql.Substring(0, sql.Length - 1).Trim();
            if (sql.Equals(""))
                return;
            // A case-insensitive prefix decides the route: select/with results go to the grid, and
            // anything else, such as update, runs as a non-query.
            bool ehSelect = sql.ToLower().StartsWith("select") || sql.ToLower().StartsWith("with");
            // The wait indicator is closed again in finally, so every exit path, including returns
            // and exceptions, ends it.
            utils.inicParada("Aguarde, executando a instrução...");
            try
            {
                if (FTpBase.Equals("2") || FTpBase.Equals("3"))
                {
                    string arq = getArqAcess();
                    if (!File.Exists(arq))
                    {
                        utils.finalParada();
                        Funcao.msgErroSimpl("Arquivo não encontrado: " + arq);
                        return;
                    }
                    // Opened here and always closed and disposed in the inner finally, even when
                    // the command fails.
                    OleDbConnection cnx = comum.Funcoes.getConAcess(arq);
                    try
                    {
                        cnx.Open();
                        if (ehSelect)
                        {
                            OleDbDataAdapter da = new OleDbDataAdapter(sql, cnx);
                            DataTable tbl = new DataTable();
                            da.Fill(tbl);
                            da.Dispose();
                            exibResult(tbl);
                        }
                        else
                        {
                            OleDbCommand cmd = new OleDbCommand(sql, cnx);
                            int qtd = cmd.ExecuteNonQuery();
                            cmd.Dispose();
                            utils.finalParada();
                            Funcao.msgInfoSimpl("Instrução executada. Registros afetados: " + qtd.ToString());
                        }
                    }
                    finally
                    {
                        cnx.Close();
                        cnx.Dispose();
                    }
                }
                else
                {
                    // Same connection choice as for non-selects below: the caller's objCnx/Conn
                    // when given, otherwise the system's infoBD pair.
                    Conexao cnxAtu = objCnx == null ? infoBD.ObjConexao : objCnx;
                    if (ehSelect)
                    {
                        string msgErro = "";
                        DataSet ds;
                        if (objCnx == null)
                            ds = cnxAtu.getDataSet(sql, ref infoBD.Conn, ref msgErro);
                        else
                            ds = cnxAtu.getDataSet(sql, ref Conn, ref msgErro);
                        // An error message, a null DataSet and a DataSet with no tables are all
                        // reported the same way, and the grid keeps its previous content.
                        if (!msgErro.Equals("") || ds == null || ds.Tables.Count == 0)
                        {
                            utils.finalParada();
                            Funcao.msgErroSimpl("Erro na instrução: " + msgErro);
                            return;
                        }
                        exibResult(ds.Tables[0]);
                    }
                    else
                    {
                        string msgErro = "";
                        ExecBanco exBco = objCnx == null ? new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn) : new ExecBanco(objCnx, ref Conn);
                        bool ok = exBco.alterBD(sql, ref msgErro);
                        utils.finalParada();
                        if (ok)
                            Funcao.msgInfoSimpl("Instrução executada com sucesso!");
                        else
                            Funcao.msgErroSimpl("Instrução não executada: " + msgErro);
                    }
                }
            }
            catch (Exception ex)
            {
                utils.finalParada();
                Funcao.msgErroSimpl("Erro: " + ex.Message);
            }
            finally
            {
                utils.finalParada();
            }
        }

        /// <summary>
        /// Replaces the grid's source and keeps the table's own column names, unlike pesqFiltro,
        /// which renames its captions.
        /// </summary>
        private void exibResult(DataTable tbl)
        {
            listDetalhes.DataSource = tbl;
            lblQtde.Text = "Registros: " + tbl.Rows.Count.ToString();
        }

        /// <summary>
        /// carrScripts and cbScripts_SelectedIndexChanged both call this, so the listed names and
        /// the loaded file come from the same folder.
        /// </summary>
        private string getDirScripts()
        {
            return Funcao.getDirArq(frmMigraAssPub.getPathConfTpEvt(""));
        }

        /// <summary>
        /// Only files directly in the folder with a .sql or .txt extension, compared without case,
        /// are listed; a missing folder leaves the list empty. The combo keeps bare file names.
        /// </summary>
        private void carrScripts()
        {
            cbScripts.Items.Clear();
            string dir = getDirScripts();
            if (!Directory.Exists(dir))
                return;
            foreach (string arq in Directory.GetFiles(dir))
            {
                string ext = Path.GetExtension(arq).ToLower();
                if (ext.Equals(".sql") || ext.Equals(".txt"))
                    cbScripts.Items.Add(Path.GetFileName(arq));
            }
        }
        #endregion

        #region Arquivo
        /// <summary>
        /// null and DBNull become "", DateTime becomes dd/MM/yyyy with the time dropped, and other
        /// values use ToString.
        /// </summary>
        private static string getVlrCelula(object vlr)
        {
            if (vlr == null || vlr == DBNull.Value)
                return "";
            if (vlr is DateTime)
                return ((DateTime)vlr).ToString("dd/MM/yyyy");
            return vlr.ToString();
        }

        private void gerArquivo()
        {
            // The export works on a table copied from the grid, so it covers both filter results
            // and query results.
            DataTable tbl = utils.getTblDGV(listDetalhes, true);
            if (tbl == null || tbl.Rows.Count == 0)
            {
                Funcao.msgErroSimpl("Não há registros para gerar o arquivo!");
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            // Excel is the fallback whenever neither the TXT nor the CSV option is checked.
            if (rbArq_Txt.Checked)
            {
                dlg.FileName = "Consulta.txt";
                dlg.Filter = "Texto (*.txt)|*.txt";
            }
            else if (rbArq_Csv.Checked)
            {
                dlg.FileName = "Consulta.csv";
                dlg.Filter = "CSV (*.csv)|*.csv";
            }
            else
            {
                dlg.FileName = "Consulta.xls";
                dlg.Filter = "Excel (*.xls)|*.xls";
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (rbArq_Xls.Checked)
                    ModelPers.getExcelTbl(tbl, dlg.FileName, true, "", false, null);
                else
                {
                    // CSV uses ";" and TXT uses a tab; the header line writes column names as they
                    // are.
                    string separ = rbArq_Csv.Checked ? ";" : "\t";
                    // Overwrites any existing file and writes it in Encoding.Default.
                    StreamWriter arq = new StreamWriter(dlg.FileName, false, Encoding.Default);
                    string linha = "";
                    foreach (DataColumn col in tbl.Columns)
                        linha += (linha.Equals("") ? "" : separ) + col.ColumnName;
                    arq.WriteLine(linha);
                    foreach (DataRow dr in tbl.Rows)
                    {
                        linha = "";
                        for (int i = 0; i < tbl.Columns.Count; i++)
                        {
                            string vlr = getVlrCelula(dr[i]);
                            // Only CSV values holding ";" or a quote are quoted, with inner quotes
                            // doubled: a"b;c becomes "a""b;c".
                            if (rbArq_Csv.Checked && (vlr.Contains(";") || vlr.Contains("\"")))
                                vlr = "\"" + vlr.Replace("\"", "\"\"") + "\"";
                            linha += (i == 0 ? "" : separ) + vlr;
                        }
                        arq.WriteLine(linha);
                    }
                    arq.Close();
                    arq.Dispose();
                }
                // The file is opened after it is written, whatever the chosen format.
                utils.abreArquiv(dlg.FileName);
            }
            dlg.Dispose();
        }
        #endregion

        #region Eventos
        private void frmFiltCons_Shown(object sender, EventArgs e)
        {
            if (FEhFiltro)
            {
                // The four combos feed the Secretaria, Seção, Setor and Cargo conditions in
                // montWher.
                carrCombo(cbSecret, "select CODIG_SECRE, DESCR_SECRE from SECRETARIA order by DESCR_SECRE");
                carrCombo(cbSecao, "select CODIG_SECAO, DESCR_SECAO from SECAO order by DESCR_SECAO");
                carrCombo(cbSetor, "select CODIG_SETOR, DESCR_SETOR from SETOR order by DESCR_SETOR");
                carrCombo(cbCargo, "select CODIG_CARGO, DESCR_CARGO from CARGO order by DESCR_CARGO");
                edtMatric.Focus();
            }
            else
            {
                if (!FSoftImport.Equals(""))
                    carrScripts();
                edtSQL.Focus();
            }
            // A caller may bind a DataTable to the grid before showing the form; this updates the
            // count label for it.
            if (listDetalhes.DataSource is DataTable)
                lblQtde.Text = "Registros: " + ((DataTable)listDetalhes.DataSource).Rows.Count.ToString();
        }

        private void btnExecutar_Click(object sender, EventArgs e)
        {
            if (FEhFiltro)
                pesqFiltro();
            else
                execConsulta();
        }

        /// <summary>
        /// Only a condition that passes validation is stored.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string wher = "";
            if (!montWher(ref wher))
            {
                // Setting None keeps the dialog open after an invalid field, so the user can
                // correct it.
                DialogResult = DialogResult.None;
                return;
            }
            FSqlWher = wher;
            DialogResult = DialogResult.OK;
        }

        private void btnExportar_Click(object sender, EventArgs e)
        {
            gerArquivo();
        }

        private void btnDirPadrao_Click(object sender, EventArgs e)
        {
            // The picker opens at the current path, resolved the same way execConsulta will
            // resolve it.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Access (*.mdb;*.accdb)|*.mdb;*.accdb|Todos (*.*)|*.*";
            if (!edtDirPadrao.Text.Trim().Equals(""))
                dlg.FileName = getArqAcess();
            if (dlg.ShowDialog() == DialogResult.OK)
                edtDirPadrao.Text = dlg.FileName;
            dlg.Dispose();
        }

        private void cbScripts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbScripts.SelectedItem == null)
                return;
            // The combo holds bare names, so the folder is combined again here; the editor's whole
            // content is replaced by the file.
            string arq = Path.Combine(getDirScripts(), cbScripts.SelectedItem.ToString());
            if (File.Exists(arq))
                edtSQL.Text = File.ReadAllText(arq, Encoding.Default);
        }

        private void edtSQL_KeyDown(object sender, KeyEventArgs e)
        {
            // F9 runs the instruction, as the button does.
            if (e.KeyCode == Keys.F9)
            {
                // Marking the key handled stops the editor from processing F9 any further.
                e.Handled = true;
                execConsulta();
            }
        }
        #endregion
    }
}
