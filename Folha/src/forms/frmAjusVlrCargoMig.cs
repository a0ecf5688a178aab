/*
 * Lists, for one payroll competence, the positions whose base events were paid at more than one
 * value, and lets the user set a position's salary record, salary levels or employee links from
 * those values. On Shown, carrRelCargos queries the main payroll (TIPO_FOLHA '1') once into
 * FDSGeral and fills listCargos. Selecting a position calls carrVlrCarg, which fills the checkable
 * value list listaVlrsCarg with each value and its employee count. Selecting a value calls
 * listVlrFc, which fills listFunc with that value's employees. FCodCargCurr holds the current
 * position and is read by every button handler, and FTaCarr keeps grid events from reloading
 * values until the first load ends. In reference mode carrVlrCarg also fills FTblServByRef, which
 * listVlrFc then reads in place of a query.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Dialog listing, for one payroll competence, the positions whose base events were paid at
    /// more than one value, the values with their employee counts, and the employees at a chosen
    /// value.
    /// </summary>
    public class frmAjusVlrCargoMig : frmDialogo
    {
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private IContainer components = null;
        private DataGridView listFunc;
        private Label label1;
        /// <summary>
        /// Result of the load query, one row per position and paid value. Standard-mode carrVlrCarg
        /// filters it, so it must stay alive until the form closes.
        /// </summary>
        private DataSet FDSGeral;
        private DataGridView listCargos;
        private ListView listaVlrsCarg;
        private ColumnHeader colValor;
        private ColumnHeader colQtde;
        /// <summary>
        /// Levels of the current position, rebuilt by setNivCarg on each call. It stays null when
        /// the position has none.
        /// </summary>
        private NivelCarg[] nivCarg = null;
        private Button btnManVinc;
        private Button btnCadCar;
        private Button btnCadCargo;
        private Button btnLimpSalFix;
        /// <summary>
        /// Per-link reference values for the last position loaded with the checkbox ticked, rebuilt
        /// on each such load.
        /// </summary>
        private DataTable FTblServByRef = null;
        private Button btnAssocFcNiv;
        private Button btnAssocVlrIndiv;
        private Button btnAddProgress;
        private CheckBox ChBxUtilRef;
        /// <summary>
        /// Competence text from the constructor. Queries pass it through Funcao.soNumero before
        /// comparing it with MES_FOLHA, and dates prefix it with "01/".
        /// </summary>
        private string FCompet = "";
        /// <summary>
        /// Code of the position whose values are shown. It is kept as text because it is compared
        /// with grid cells and concatenated into SQL.
        /// </summary>
        private string FCodCargCurr = "";
        /// <summary>
        /// Stays true until the first load finishes, so that CellEnter events raised while the grid
        /// is being bound do not reload values.
        /// </summary>
        private bool FTaCarr = true;


        /// <summary>
        /// compet is prefixed with "01/" to build the first day of the competence, so it must hold
        /// the rest of that date.
        /// </summary>
        public frmAjusVlrCargoMig(string compet) : base()
        {
            this.InitializeComponent();
            FCompet = compet;
        }

        /// <summary>
        /// Builds the position grid. Each distinct position in the month is checked once against
        /// its registered value, and only positions that still show several values, or whose values
        /// are not resolved, are added.
        /// </summary>
        private void carrRelCargos()
        {

            // Opens the wait message that finalParada closes at the end of the method.
            utils.inicParada("Aguarde, montando as consultas...");

            // Counts links per position and paid value for events whose type has EVVIN_TIPEV 1 or
            // 2. A position paid at three values gives three rows, each with its own QTDE.
            string strSQL = "select FC.CODIG_CARGO, FC.DESCR_CARGO, IT.VALOR_EVENT, count(RF.CODIG_VINCU) as QTDE from RESUMO_FOLHA RF join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.TIPO_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(FCompet) + "' and TP.EVVIN_TIPEV in (1, 2) group by FC.CODIG_CARGO, FC.DESCR_CARGO, IT.VALOR_EVENT order by FC.DESCR_CARGO";
            // Kept in a field because carrVlrCarg later filters these same rows in standard mode.
            FDSGeral = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
            // Unbound table with the three grid columns. CODIGO is read back by CellEnter and the
            // button handlers.
            DataTable TblTemp = new DataTable();
            TblTemp.Columns.Add("CODIGO");
            TblTemp.Columns.Add("DESCRICAO");
            TblTemp.Columns.Add("VALOR");
            DataRow Linha;
            // Starts with a pipe so every appended code ends up enclosed, as "|5|12|".
            string vPipe = "|";
            Cargo vCarg;
            double vValRet;
            bool ficouIgual = false;

            foreach (DataRow rs in FDSGeral.Tables[0].Rows)
            {
                utils.cancParada(FDSGeral.Tables[0].Rows.Count, false);

                // The query is ordered by description, not code, so a position's rows need not be
                // adjacent; the "|code|" lookup runs each position once. The leading pipe keeps
                // code 12 from matching inside "|112|".
                if (vPipe.IndexOf("|" + rs["CODIG_CARGO"].ToString() + "|") < 0)
                {
                    vCarg = new Cargo();
                    // Registered value of the position on the first day of the competence. It is
                    // shown in the grid as VALOR, not a paid value.
                    vValRet = vCarg.getVlrCarg(Funcoes.StrToInt(rs["CODIG_CARGO"].ToString()), Funcoes.StrToDate("01/" + FCompet), false, true); vCarg = null;
                    // Must be set before carrVlrCarg, because btnCadCar_Click, reached from there,
                    // reads FCodCargCurr to find the position's salary record.
                    FCodCargCurr = rs["CODIG_CARGO"].ToString();
                    // Passing the registered value makes carrVlrCarg write it when the month used
                    // a single value that differs. Such positions set ficouIgual and are left out
                    // of the grid.
                    this.carrVlrCarg(Funcoes.StrToInt(FCodCargCurr), vValRet, ref ficouIgual);
                    if (!ficouIgual)
                    {
                        Linha = TblTemp.NewRow();
                        Linha["CODIGO"] = rs["CODIG_CARGO"].ToString();
                        Linha["DESCRICAO"] = rs["DESCR_CARGO"].ToString();
                        // Formatted with "n", so the grid column shows the registered value with
                        // thousands separators and two decimals.
                        Linha["VALOR"] = vValRet.ToString("n");
                        TblTemp.Rows.Add(Linha);
                    }
                    // Added whether or not the position was listed, so positions left out are also
                    // skipped on their later rows.
                    vPipe = vPipe + rs["CODIG_CARGO"].ToString() + "|";
                }
            }
            // Binding happens after the loop, so a selection change on the grid during the loop
            // cannot occur.
            listCargos.DataSource = TblTemp;
            listCargos.Columns["CODIGO"].Width = 62;
            listCargos.Columns["DESCRICAO"].Width = 260;
            listCargos.Columns["VALOR"].Width = 70;
            listCargos.Columns["VALOR"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listCargos.Columns["VALOR"].DefaultCellStyle.Format = "n";
            TblTemp.Dispose();
            TblTemp = null;
            Linha = null;
            utils.finalParada();
            // Cleared only after DataSource is set, so binding does not trigger
            // listCargos_CellEnter.
            FTaCarr = false;
            listCargos.Focus();
            // The position-record button needs a current row, so it follows the grid's row count.
            btnCadCargo.Enabled = listCargos.Rows.Count > 0;
            if (listCargos.Rows.Count > 0)
            {
                // With at least one row listed, the first code is made current to match the grid's
                // initial selection.
                FCodCargCurr = listCargos.Rows[0].Cells["CODIGO"].Value.ToString();
                // The loop above left the value list showing the last position processed. -1
                // reloads the first row's values without writing anything.
                this.carrVlrCarg(Funcoes.StrToInt(FCodCargCurr), -1, ref ficouIgual);
            }
        }

        /// <summary>
        /// Loads once the dialog is visible, so the wait message shows over it.
        /// </summary>
        private void frmAjusVlrCargoMig_Shown(object sender, EventArgs e)
        {
            this.carrRelCargos();
        }

        private void frmAjusVlrCargoMig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After this, standard-mode carrVlrCarg has no rows to read, so nothing may reload
            // values once closing starts.
            FDSGeral.Dispose();
            FDSGeral = null;
        }

        /// <summary>
        /// Fills listaVlrsCarg for codCargo and pre-checks the value with the highest count.
        /// vlrParaAlterar of -1 only displays. A value of 0 or more also lets standard mode write a
        /// single differing value through btnCadCar_Click. ficouIgual is true only in standard mode
        /// with exactly one value.
        /// </summary>
        private void carrVlrCarg(int codCargo, double vlrParaAlterar, ref bool ficouIgual)
        {
            // Stays false in reference mode, so every position is listed when the checkbox is
            // ticked.
            ficouIgual = false;
            DataTable tblCarg = new DataTable();
            DataRow[] rows;
            // Reference mode queries fresh rows per link, so its counts can differ from FDSGeral's
            // grouped rows.
            if (ChBxUtilRef.Checked)
            {
                utils.inicParada("Aguarde, ajustando por referência...");
                // One row per link and base event of the position, with the event's quantity and
                // value, the link's name and its hourly flag.
                string strSQL = "select IT.QUANT_EVENT, IT.VALOR_EVENT, RF.CODIG_VINCU, S.NOMES_SERVI, SV.HORIS_SERVI from RESUMO_FOLHA RF join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.TIPO_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(FCompet) + "' and TP.EVVIN_TIPEV in (1, 2) and RF.FUNCA_SERVI = '" + codCargo.ToString() + "'";
                DataSet tmpSet = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
                // Same column names as FDSGeral's VALOR_EVENT and QTDE, so the loops below read
                // both sources alike.
                tblCarg.Columns.Add("VALOR_EVENT");
                tblCarg.Columns.Add("QTDE");
                // listVlrFc reads this table in reference mode, so it must be filled here for the
                // same position first.
                FTblServByRef = new DataTable();
                FTblServByRef.Columns.Add("CODIG_VINCU");
                FTblServByRef.Columns.Add("NOMES_SERVI");
                FTblServByRef.Columns.Add("VLRREF_CALCU");
                double vCalc;
                double vRef;
                DataRow Linha;
                foreach (DataRow rd in tmpSet.Tables[0].Rows)
                {
                    // Hourly links (HORIS_SERVI "1") scale by 100, all others by 30.
                    vRef = 100;
                    if (!rd["HORIS_SERVI"].ToString().Equals("1"))
                    {
                        vRef = 30;
                    }
                    // Value per unit times the scale, e.g. 1500 over 30 units at 30 gives 1500.00,
                    // and 800 over 40 hours at 100 gives 2000.00.
                    vCalc = Math.Round(((Funcoes.StrToCurrDef(rd["VALOR_EVENT"].ToString(), 0) / Funcoes.StrToCurrDef(rd["QUANT_EVENT"].ToString(), 0)) * vRef), 2);
                    FTblServByRef.Rows.Add(new object[] { rd["CODIG_VINCU"].ToString(), rd["NOMES_SERVI"].ToString(), vCalc.ToString("n") });
                    // Grouping uses the "n"-formatted text, so values that round to the same cents
                    // share one row.
                    Linha = utils.getLinhaTBL(tblCarg, "VALOR_EVENT", vCalc.ToString("n"));
                    if (Linha == null)
                    {
                        tblCarg.Rows.Add(new object[] { vCalc.ToString("n"), "1" });
                    }
                    else
                    {
                        Linha["QTDE"] = Funcoes.StrToIntDef(Linha["QTDE"].ToString(), 0) + 1;
                    }
                }
                tmpSet.Dispose();
                // Select with no filter returns every grouped row as an array, matching the type
                // of the standard branch.
                rows = tblCarg.Select();
                utils.finalParada();
            }
            else
            {
                // Standard mode reads FDSGeral, so carrRelCargos must have loaded it first.
                rows = FDSGeral.Tables[0].Select("CODIG_CARGO = " + codCargo.ToString());
            }
            // Cleared in both modes, so an empty result leaves an empty list.
            listaVlrsCarg.Items.Clear();
            // First pass finds the highest count, which the second pass uses to choose the checked
            // item.
            int highestVal = 0;
            int currVal = 0;
            foreach (DataRow rd in rows)
            {
                currVal = Funcoes.StrToInt(rd["QTDE"].ToString());
                if (currVal > highestVal)
                {
                    highestVal = currVal;
                }
            }
            // The most frequent value is pre-checked. Resetting highestVal to 0 leaves later ties
            // unchecked, so counts 5, 8, 8 check only the first 8.
            foreach (DataRow rd in rows)
            {
                // The value text is parsed and formatted again with "n", so both modes display it
                // alike. listVlrFc and btnCadCar_Click parse this text back.
                ListViewItem listItem = new ListViewItem(Funcoes.StrToCurr(rd["VALOR_EVENT"].ToString()).ToString("n"));
                listaVlrsCarg.Items.Add(listItem);
                listItem.SubItems.Add(rd["QTDE"].ToString());
                listItem.Checked = Funcoes.StrToInt(rd["QTDE"].ToString()) == highestVal;
                if (listItem.Checked)
                {
                    highestVal = 0;
                }
            }
            // Reference mode never writes a value during load, so a ticked checkbox lists every
            // position.
            if (!ChBxUtilRef.Checked)
            {
                // Only the load pass sends a value of 0 or more. When navigating, -1 skips this
                // write.
                if (rows.Length == 1 && vlrParaAlterar >= 0)
                {
                    if (Funcoes.StrToCurrDef(rows[0]["VALOR_EVENT"].ToString(), 0) != vlrParaAlterar)
                    {
                        // The single row holds the top count, so it is the one checked item, and
                        // btnCadCar_Click takes it as qtCheck == 1.
                        this.btnCadCar_Click(null, null);
                    }
                    // Set for any single value, written or already equal, so carrRelCargos leaves
                    // the position out in both cases.
                    ficouIgual = true;
                }
            }
            rows = null;
            tblCarg.Dispose();
            // Enabled after any load, even when the list is empty. btnCadCar_Click handles the
            // case of no checked item.
            btnCadCar.Enabled = true;

        }

        /// <summary>
        /// Loads the values of the row just entered once the first load has ended.
        /// </summary>
        private void listCargos_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!FTaCarr)
            {
                // Rows with an empty code are ignored.
                if (!listCargos.CurrentRow.Cells["CODIGO"].Value.ToString().Equals(""))
                {
                    // CellEnter also fires when moving between cells of the same row, so values
                    // reload only when the code changes.
                    if (listCargos.CurrentRow.Cells["CODIGO"].Value.ToString() != FCodCargCurr)
                    {
                        if (listFunc.Rows.Count > 0)
                        {
                            // Clears the employee list and its actions so they cannot act on the
                            // previous position's employees.
                            listFunc.Columns.Clear();
                            btnManVinc.Enabled = false;
                            btnAssocFcNiv.Enabled = false;
                        }
                        // Updated before carrVlrCarg, which reads nothing else to know the
                        // position but its argument. Handlers fired later use this field.
                        FCodCargCurr = listCargos.CurrentRow.Cells["CODIGO"].Value.ToString();
                        bool ficouIgual = false;
                        this.carrVlrCarg(Funcoes.StrToInt(FCodCargCurr), -1, ref ficouIgual);
                    }
                }
            }
        }

        /// <summary>
        /// Toggling the checkbox during the first load is ignored by the FTaCarr check.
        /// </summary>
        private void ChBxUtilRef_CheckedChanged(object sender, EventArgs e)
        {
            // Reloads the current position's values in the newly selected mode.
            if (!FTaCarr && listCargos.Rows.Count > 0)
            {
                bool ficouIgual = false;
                this.carrVlrCarg(Funcoes.StrToInt(FCodCargCurr), -1, ref ficouIgual);
            }
        }

        /// <summary>
        /// Fills listFunc with the employees of codCargo paid valorCarg. Standard mode queries the
        /// database, and reference mode filters FTblServByRef from the last reference load.
        /// </summary>
        private void listVlrFc(int codCargo, double valorCarg)
        {
            if (!ChBxUtilRef.Checked)
            {
                ExecBanco ExecSQL = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                // getFormNumSQL converts the value text for the SQL literal, and the value is
                // matched exactly against IT.VALOR_EVENT. The result adds department, fixed base
                // and quantity columns that the reference branch lacks.
                string strSQL = "select SV.CODIG_VINCU as MATRICULA, S.NOMES_SERVI as NOME, SEC.DESCR_SECRE as LOTACAO, SV.SALBA_PADRA as BASE_FIXADO, IT.QUANT_EVENT as REF from RESUMO_FOLHA RF join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE where F.TIPO_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(FCompet) + "' and TP.EVVIN_TIPEV in (1, 2)  and RF.FUNCA_SERVI = " + codCargo.ToString() + " and IT.VALOR_EVENT = '" + ExecSQL.getFormNumSQL(valorCarg.ToString()) + "' order by S.NOMES_SERVI";
                DataSet tmpSet = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
                // Column settings need the bound table's columns, so they come after binding.
                listFunc.DataSource = tmpSet.Tables[0];
                listFunc.Columns["LOTACAO"].Width = 260;
                listFunc.Columns["BASE_FIXADO"].Width = 80;
                listFunc.Columns["BASE_FIXADO"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                listFunc.Columns["BASE_FIXADO"].DefaultCellStyle.Format = "n";
                listFunc.Columns["REF"].Width = 30;
                tmpSet.Dispose();
                tmpSet = null;
                ExecSQL = null;
            }
            else
            {
                utils.inicParada("Aguarde, montando a listagem...");
                DataTable tblCarg = new DataTable();
                tblCarg.Columns.Add("MATRICULA");
                tblCarg.Columns.Add("NOME");
                // Each link whose computed value equals the chosen one is copied, keeping the
                // table's order.
                foreach (DataRow rv in FTblServByRef.Rows)
                {
                    // Compares against the text stored by carrVlrCarg, which was rounded to cents
                    // and formatted with "n".
                    if (Funcoes.StrToCurrDef(rv["VLRREF_CALCU"].ToString(), 0) == valorCarg)
                    {
                        tblCarg.Rows.Add(new object[] { rv["CODIG_VINCU"].ToString(), rv["NOMES_SERVI"].ToString() });
                    }
                }
                listFunc.DataSource = tblCarg;
                tblCarg.Dispose();
                utils.finalParada();
            }
            // Both branches must produce MATRICULA and NOME columns.
            listFunc.Columns["MATRICULA"].Width = 80;
            listFunc.Columns["NOME"].Width = 270;
            // Link editing and progressions need employees listed, while level association is
            // enabled whenever this runs.
            btnManVinc.Enabled = listFunc.Rows.Count > 0;
            btnAssocFcNiv.Enabled = true;
            btnAddProgress.Enabled = listFunc.Rows.Count > 0;
        }

        /// <summary>
        /// Runs for each item whose selection changes.
        /// </summary>
        private void listaVlrsCarg_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Fires on deselection too, when nothing may be selected.
            if (listaVlrsCarg.SelectedItems.Count > 0)
            {
                // Only the first selected item is used. Its text is the "n"-formatted value from
                // carrVlrCarg.
                listVlrFc(Funcoes.StrToInt(FCodCargCurr), Funcoes.StrToCurr(listaVlrsCarg.SelectedItems[0].Text));
            }
        }

        /// <summary>
        /// F6 opens the financial view of the employee row under the cursor for the competence.
        /// </summary>
        private void frmAjusVlrCargoMig_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6)
            {
                if (listFunc.Rows.Count > 0)
                {

                    // The link is loaded by its code from the MATRICULA cell before being passed
                    // on.
                    ServiVincul vincul = new ServiVincul();
                    vincul.CodVincul.Value =
                        listFunc.CurrentRow.Cells["MATRICULA"].Value.ToString();
                    vincul.setVlrObjChave();
                    utils.exibFinanc(vincul,
                        listFunc.CurrentRow.Cells["NOME"].Value.ToString(),
                        2, FCompet, false, 0);
                    vincul = null;
                }
            }
        }

        /// <summary>
        /// Opens the current employee's link record in a modal dialog dated the first day of the
        /// competence.
        /// </summary>
        private void btnManVinc_Click(object sender, EventArgs e)
        {
            // Also reached from a double-click on the grid, which bypasses the button's disabled
            // state.
            if (!btnManVinc.Enabled) return;
            ServiVincul vincul = new ServiVincul();
            vincul.CodVincul.Value =
                listFunc.CurrentRow.Cells["MATRICULA"].Value.ToString();
            vincul.setVlrObjChave();
            frmServiVincul frmV = new frmServiVincul(vincul, 0,
                Funcoes.StrToDate("01/" + FCompet), 0);
            frmV.ShowDialog();
            frmV.Dispose();
            vincul = null;
        }

        /// <summary>
        /// Acts on the checked values of listaVlrsCarg for FCodCargCurr. With none it asks for one.
        /// With one it stores the value in the position's salary record. With several, after
        /// confirmation, it creates a level per value and moves each employee paid that value to
        /// its level.
        /// </summary>
        private void btnCadCar_Click(object sender, EventArgs e)
        {
            // The start of validity is January 1 of the current clock year, not of the competence.
            DateTime inicVigenc = Funcoes.StrToDate("01/01/" + DateTime.Now.Year.ToString());
            // Counting happens before any write, so the branch below depends on the full count.
            int qtCheck = 0;
            double vlrSelc = 0;
            for (int i = 0; i < listaVlrsCarg.Items.Count; i++)
            {
                if (listaVlrsCarg.Items[i].Checked)
                {
                    qtCheck++;
                    // With several checked items this keeps the last one. It is used on its own
                    // only when exactly one is checked.
                    vlrSelc = Funcoes.StrToCurr(Funcao.fmtNum(listaVlrsCarg.Items[i].Text));
                }
            }
            if (qtCheck == 0)
            {
                MessageBox.Show("Selecione um valor...");
            }
            else if (qtCheck == 1)
            {
                CargoSalario salFaixa = new CargoSalario();
                // Looks up the salary record by position code. Funcao.chavNula decides below
                // whether one was found.
                salFaixa = salFaixa.getCS(Funcoes.StrToInt(FCodCargCurr));
                // An existing record is updated only with a value above 0. A value of 0, or a
                // missing record, inserts a new one.
                if (!Funcao.chavNula(salFaixa) && vlrSelc > 0)
                {
                    salFaixa.Valor.Value = vlrSelc.ToString();
                    salFaixa.alterar();
                }
                else
                {
                    salFaixa = new CargoSalario();
                    salFaixa.ChavCarg.Value = FCodCargCurr;
                    salFaixa.Inicio.Value = inicVigenc.ToString();
                    salFaixa.Valor.Value = vlrSelc.ToString();
                    salFaixa.inserir();
                }
                salFaixa = null;
                if (qtCheck > 1)
                {
                    string currCod = FCodCargCurr;
                    carrRelCargos();
                    utils.posDGV(listCargos, "CODIGO", currCod);
                }
            }
            else
            {
                // The confirmation defaults to No, so pressing Enter makes no changes.
                if (MessageBox.Show("Existem " + qtCheck.ToString() + " selecionados. Deseja criar uma faixa salarial para cada valor selecionado?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    ServiVincul vincul;
                    Nivel nivelTrab;
                    // Shared across iterations. Each setVlrNivel call overwrites it with that
                    // value's level code before the links are updated.
                    int nivelTrabCod = 0;
                    // Creates one level per checked value. setVlrNivel returns its code in
                    // nivelTrabCod.
                    for (int i = 0; i < listaVlrsCarg.Items.Count; i++)
                    {
                        if (listaVlrsCarg.Items[i].Checked)
                        {
                            vlrSelc = Funcoes.StrToCurr(Funcao.fmtNum(listaVlrsCarg.Items[i].Text));
                            nivelTrab = new Nivel();
                            // Level for this position and value, valid from inicVigenc.
                            nivelTrab.setVlrNivel(Funcoes.StrToInt(FCodCargCurr), vlrSelc,
                                inicVigenc, ref nivelTrabCod, true);
                            nivelTrab = null;
                            // Reloads listFunc with the employees paid this value. The grid is
                            // left showing the last checked value.
                            listVlrFc(Funcoes.StrToInt(FCodCargCurr), vlrSelc);
                            for (int j = 0; j < listFunc.Rows.Count; j++)
                            {
                                // Each listed link is loaded by its code so its current level can
                                // be compared.
                                vincul = new ServiVincul();
                                vincul.CodVincul.Value = listFunc.Rows[j].Cells["MATRICULA"].Value.ToString();
                                vincul.setVlrObjChave();
                                // Writes only the links whose level differs.
                                if (!vincul.Nivel.Value.ToString().Equals(nivelTrabCod.ToString()))
                                {
                                    vincul.Nivel.Value = nivelTrabCod.ToString();
                                    vincul.alterar();
                                }
                                vincul = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the current position's record in a modal dialog. Closing it does not refresh the
        /// grid.
        /// </summary>
        private void btnCadCargo_Click(object sender, EventArgs e)
        {
            Cargo carg = new Cargo();
            carg.Chave.Value = FCodCargCurr;
            carg.setVlrObjChave();
            frmCargo frmCar = new frmCargo(carg);
            frmCar.ShowDialog();
            frmCar.Dispose();
            carg = null;
        }

        /// <summary>
        /// Asks before running. The default button is No.
        /// </summary>
        private void btnLimpSalFix_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja mesmo zerar todos os salários fixados dos servidores?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                ExecBanco ExecSQL = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                // Clears SALBA_PADRA on every row of SERVI_VINCU, not only for the listed
                // position.
                ExecSQL.alterBD("update SERVI_VINCU set SALBA_PADRA = null");
                ExecSQL = null;
            }
        }

        /// <summary>
        /// Loads the levels linked to the current position into nivCarg, and leaves nivCarg null
        /// with a message when there are none.
        /// </summary>
        private void setNivCarg()
        {
            this.nivCarg = null;
            // Each max is taken on its own column per level, so VALOR_NIVEL is the highest value
            // recorded for the level, whatever its start date.
            string strSQL = "select N.CODIG_NIVEL, N.DESCR_NIVEL, max(NS.VALOR_SALAR) as VALOR_NIVEL, max(NS.INICI_SALAR) from NIVEL N join NIVEL_SALARIO NS on N.CODIG_NIVEL = NS.CODIG_NIVEL join CARGO_NIVEL CN on N.CODIG_NIVEL = CN.CODIG_NIVEL where CN.CODIG_CARGO = '" + FCodCargCurr + "' group by N.CODIG_NIVEL, N.DESCR_NIVEL";
            DataSet tmpSet = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
            if (tmpSet.Tables[0].Rows.Count > 0)
            {
                // One entry per level row, in the query's order.
                this.nivCarg = new NivelCarg[tmpSet.Tables[0].Rows.Count];
                for (int i = 0; i < this.nivCarg.Length; i++)
                {
                    nivCarg[i] = new NivelCarg();
                    nivCarg[i].Chave = Funcoes.StrToInt(tmpSet.Tables[0].Rows[i]["CODIG_NIVEL"].ToString());
                    nivCarg[i].Nome = tmpSet.Tables[0].Rows[i]["DESCR_NIVEL"].ToString();
                    nivCarg[i].Valor = Funcoes.StrToCurr(tmpSet.Tables[0].Rows[i]["VALOR_NIVEL"].ToString());
                }
            }
            else
            {
                MessageBox.Show("Cargo sem nível salarial cadastrado!!!");
            }
            tmpSet.Dispose();
            tmpSet = null;
        }

        /// <summary>
        /// Moves every employee now in listFunc to the level of the position whose value matches
        /// the selected value.
        /// </summary>
        private void btnAssocFcNiv_Click(object sender, EventArgs e)
        {
            this.setNivCarg();
            // setNivCarg has already shown a message when the position has no levels.
            if (this.nivCarg == null)
            {
                return;
            }
            // Consultar fills this object when a level matches. Its key stays at or below 0
            // otherwise.
            NivelCarg nivSelc = new NivelCarg();
            double currVal = 0;
            // The text was formatted with "n". Formatting it again the same way lets Consultar
            // match the level values.
            double.TryParse(listaVlrsCarg.SelectedItems[0].Text, out currVal);
            nivSelc.Consultar(this.nivCarg, currVal.ToString("n"));
            if (nivSelc.Chave > 0)
            {
                if (MessageBox.Show("Deseja mesmo atribuir os funcionários abaixo ao nível com o valor de: " + nivSelc.Valor.ToString("n") + "?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Copies the rows now shown in listFunc, so the update covers exactly the
                    // listed employees.
                    DataTable tblTemp = utils.getTblDGV(listFunc);
                    // Builds a quoted IN list, e.g. codes 10 and 20 give "'10','20','", and
                    // Remove(Length - 2) trims it to "'10','20'".
                    string inSQL = "'";
                    int contReg = 0;
                    foreach (DataRow rs in tblTemp.Rows)
                    {
                        inSQL = inSQL + rs["MATRICULA"].ToString() + "','";
                        contReg++;
                    }
                    tblTemp.Dispose();
                    tblTemp = null;
                    // An empty grid leaves only "'", so no update is run.
                    if (inSQL.Length > 1)
                    {
                        inSQL = inSQL.Remove(inSQL.Length - 2);
                        ExecBanco ExecSQL = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                        // The message shows only when alterBD reports success. contReg is the
                        // number of listed employees, not rows the database reports.
                        if (ExecSQL.alterBD("update SERVI_VINCU set NIVEL_SERVI = " + nivSelc.Chave.ToString() + " where CODIG_VINCU in (" + inSQL + ")"))
                        {
                            MessageBox.Show("Quantidade atualizada: " + contReg.ToString() + "!!!");
                        }
                        ExecSQL = null;
                    }
                }
            }
            nivSelc = null;
        }

        /// <summary>
        /// Copies each employee's paid base value of the current position into the link's own
        /// SalBasPadr, after a confirmation that defaults to No.
        /// </summary>
        private void btnAssocVlrIndiv_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Essa opção associa o valor recebido diretamente no cadastro do servidor que estão no cargo selecionado. Essa maneira de trabalhar não é recomendada pois o vlr do salário não será gerado pelo cargo. Deseja prosseguir com a rotina?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            utils.inicParada("Aguarde, fixando os valores...");
            // Focus moves to the position grid before its current row is read.
            listCargos.Focus();
            string cargSelc = listCargos.CurrentRow.Cells["CODIGO"].Value.ToString();
            if (cargSelc.Equals(""))
            {
                return;
            }
            // Filters events by code 1 or 2 directly, where the other queries filter by the event
            // type's EVVIN_TIPEV.
            string strSQL = "select RF.CODIG_VINCU, IT.VALOR_EVENT from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.TIPO_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(FCompet) + "' and IT.CODIG_EVENT in (1, 2) and RF.FUNCA_SERVI = " + cargSelc;
            DataSet tmpSet = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
            ServiVincul vincul = null;
            foreach (DataRow rs in tmpSet.Tables[0].Rows)
            {
                utils.cancParada(tmpSet.Tables[0].Rows.Count, false);
                vincul = new ServiVincul();
                vincul.CodVincul.Value = rs["CODIG_VINCU"].ToString();
                vincul.setVlrObjChave();
                // Each result row overwrites the link's SalBasPadr, so when a link has rows for
                // both events, the last one read stays.
                vincul.SalBasPadr.Value = rs["VALOR_EVENT"].ToString();
                vincul.alterar();
                vincul = null;
            }
            tmpSet.Dispose();
            tmpSet = null;
            utils.finalParada();
        }

        /// <summary>
        /// Sets a progression count on every employee now in listFunc, after asking for the count
        /// and confirming.
        /// </summary>
        private void btnAddProgress_Click(object sender, EventArgs e)
        {
            // The prompt starts at "1".
            string vAux = utils.inputQuery("Informe a quantidade de progressões", "1", false);
            int qtRetorn = 0;
            // Non-numeric input parses to 0 and, like negatives, ends without changes.
            int.TryParse(vAux, out qtRetorn);
            if (qtRetorn <= 0)
            {
                return;
            }
            if (MessageBox.Show("Deseja mesmo incluir " + qtRetorn.ToString() + " progressão(ões) ao(s) servidor(es) listado(s)?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Builds the same quoted IN list as btnAssocFcNiv_Click from the listed employees.
                DataTable tblTemp = utils.getTblDGV(listFunc);
                string inSQL = "'";
                int contReg = 0;
                foreach (DataRow rs in tblTemp.Rows)
                {
                    inSQL = inSQL + rs["MATRICULA"].ToString() + "','";
                    contReg++;
                }
                tblTemp.Dispose();
                tblTemp = null;
                if (inSQL.Length > 1)
                {
                    inSQL = inSQL.Remove(inSQL.Length - 2);
                    ExecBanco ExecSQL = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                    // Sets QTPRO_SERVI to the entered count, replacing any previous count.
                    if (ExecSQL.alterBD("update SERVI_VINCU set QTPRO_SERVI = " + qtRetorn.ToString() + " where CODIG_VINCU in (" + inSQL + ")"))
                    {
                        MessageBox.Show("Quantidade atualizada: " + contReg.ToString() + "!!!");
                    }
                    ExecSQL = null;
                }
            }
        }

        /// <summary>
        /// Double-click opens the same link dialog as the button.
        /// </summary>
        private void listFunc_DoubleClick(object sender, EventArgs e)
        {
            this.btnManVinc_Click(null, null);
        }

        /// <summary>
        /// Releases the designer container before the base dialog's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. panel1, panel2, btnOk and btnFechar come from frmDialogo.
        /// btnLimpSalFix, btnAssocFcNiv, btnAssocVlrIndiv and btnAddProgress are set invisible here
        /// and no shown code makes them visible again.
        /// </summary>
        private void InitializeComponent()
        {
            listCargos = new DataGridView();
            listFunc = new DataGridView();
            label1 = new Label();
            listaVlrsCarg = new ListView();
            colValor = new ColumnHeader();
            colQtde = new ColumnHeader();
            btnManVinc = new Button();
            btnCadCar = new Button();
            btnCadCargo = new Button();
            btnLimpSalFix = new Button();
            btnAssocFcNiv = new Button();
            btnAssocVlrIndiv = new Button();
            btnAddProgress = new Button();
            ChBxUtilRef = new CheckBox();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listCargos).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listFunc).BeginInit();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Location = new System.Drawing.Point(985, 6);
            btnOk.Margin = new Padding(8, 6, 8, 6);
            btnOk.Visible = false;
            // 
            // btnFechar
            // 
            btnFechar.Location = new System.Drawing.Point(1108, 6);
            btnFechar.Margin = new Padding(8, 6, 8, 6);
            // 
            // panel2
            // 
            panel2.Controls.Add(btnAssocVlrIndiv);
            panel2.Controls.Add(btnLimpSalFix);
            panel2.Controls.Add(btnManVinc);
            panel2.Location = new System.Drawing.Point(6, 804);
            panel2.Margin = new Padding(8, 6, 8, 6);
            panel2.Size = new System.Drawing.Size(1234, 47);
            panel2.Controls.SetChildIndex(btnOk, 0);
            panel2.Controls.SetChildIndex(btnFechar, 0);
            panel2.Controls.SetChildIndex(btnManVinc, 0);
            panel2.Controls.SetChildIndex(btnLimpSalFix, 0);
            panel2.Controls.SetChildIndex(btnAssocVlrIndiv, 0);
            // 
            // panel1
            // 
            panel1.Controls.Add(listaVlrsCarg);
            panel1.Controls.Add(ChBxUtilRef);
            panel1.Controls.Add(btnAddProgress);
            panel1.Controls.Add(btnAssocFcNiv);
            panel1.Controls.Add(btnCadCargo);
            panel1.Controls.Add(btnCadCar);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(listFunc);
            panel1.Controls.Add(listCargos);
            panel1.Margin = new Padding(8, 6, 8, 6);
            panel1.Size = new System.Drawing.Size(1234, 788);
            // 
            // listCargos
            // 
            listCargos.AllowUserToAddRows = false;
            listCargos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listCargos.Location = new System.Drawing.Point(11, 9);
            listCargos.Margin = new Padding(5, 4, 5, 4);
            listCargos.MultiSelect = false;
            listCargos.Name = "listCargos";
            listCargos.ReadOnly = true;
            listCargos.RowHeadersWidth = 25;
            listCargos.ScrollBars = ScrollBars.Vertical;
            listCargos.Size = new System.Drawing.Size(679, 378);
            listCargos.TabIndex = 9;
            listCargos.CellEnter += listCargos_CellEnter;
            // 
            // listFunc
            // 
            listFunc.AllowUserToAddRows = false;
            listFunc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listFunc.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listFunc.Location = new System.Drawing.Point(11, 422);
            listFunc.Margin = new Padding(5, 4, 5, 4);
            listFunc.MultiSelect = false;
            listFunc.Name = "listFunc";
            listFunc.ReadOnly = true;
            listFunc.RowHeadersWidth = 25;
            listFunc.ScrollBars = ScrollBars.Vertical;
            listFunc.Size = new System.Drawing.Size(1212, 351);
            listFunc.TabIndex = 10;
            listFunc.DoubleClick += listFunc_DoubleClick;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(11, 390);
            label1.Margin = new Padding(5, 0, 5, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(632, 24);
            label1.TabIndex = 11;
            label1.Text = "Relação dos funcionários constantes no cargo/valor  -  (F6 Financeiro)";
            // 
            // listaVlrsCarg
            // 
            listaVlrsCarg.CheckBoxes = true;
            listaVlrsCarg.Columns.AddRange(new ColumnHeader[] { colValor, colQtde });
            listaVlrsCarg.FullRowSelect = true;
            listaVlrsCarg.Location = new System.Drawing.Point(698, 38);
            listaVlrsCarg.Margin = new Padding(5, 4, 5, 4);
            listaVlrsCarg.Name = "listaVlrsCarg";
            listaVlrsCarg.Size = new System.Drawing.Size(320, 346);
            listaVlrsCarg.TabIndex = 26;
            listaVlrsCarg.UseCompatibleStateImageBehavior = false;
            listaVlrsCarg.View = System.Windows.Forms.View.Details;
            listaVlrsCarg.ItemSelectionChanged += listaVlrsCarg_ItemSelectionChanged;
            // 
            // colValor
            // 
            colValor.Text = "Valor na Folha";
            colValor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            colValor.Width = 120;
            // 
            // colQtde
            // 
            colQtde.Text = "Qtde";
            colQtde.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnManVinc
            // 
            btnManVinc.Enabled = false;
            btnManVinc.Location = new System.Drawing.Point(13, 8);
            btnManVinc.Margin = new Padding(5, 4, 5, 4);
            btnManVinc.Name = "btnManVinc";
            btnManVinc.Size = new System.Drawing.Size(280, 34);
            btnManVinc.TabIndex = 13;
            btnManVinc.Text = "Ver Vínculo do Funcionário";
            btnManVinc.UseVisualStyleBackColor = true;
            btnManVinc.Click += btnManVinc_Click;
            // 
            // btnCadCar
            // 
            btnCadCar.Enabled = false;
            btnCadCar.Location = new System.Drawing.Point(1026, 10);
            btnCadCar.Margin = new Padding(5, 4, 5, 4);
            btnCadCar.Name = "btnCadCar";
            btnCadCar.Size = new System.Drawing.Size(199, 123);
            btnCadCar.TabIndex = 27;
            btnCadCar.Text = "Atribuir valor(es) selecionado(s) ao cargo";
            btnCadCar.UseVisualStyleBackColor = true;
            btnCadCar.Click += btnCadCar_Click;
            // 
            // btnCadCargo
            // 
            btnCadCargo.Enabled = false;
            btnCadCargo.Location = new System.Drawing.Point(1026, 169);
            btnCadCargo.Margin = new Padding(5, 4, 5, 4);
            btnCadCargo.Name = "btnCadCargo";
            btnCadCargo.Size = new System.Drawing.Size(199, 61);
            btnCadCargo.TabIndex = 28;
            btnCadCargo.Text = "Consultar cad. cargo";
            btnCadCargo.UseVisualStyleBackColor = true;
            btnCadCargo.Click += btnCadCargo_Click;
            // 
            // btnLimpSalFix
            // 
            btnLimpSalFix.Location = new System.Drawing.Point(294, 8);
            btnLimpSalFix.Margin = new Padding(5, 4, 5, 4);
            btnLimpSalFix.Name = "btnLimpSalFix";
            btnLimpSalFix.Size = new System.Drawing.Size(372, 34);
            btnLimpSalFix.TabIndex = 14;
            btnLimpSalFix.Text = "Zerar cargos fixados individualmente";
            btnLimpSalFix.UseVisualStyleBackColor = true;
            btnLimpSalFix.Visible = false;
            btnLimpSalFix.Click += btnLimpSalFix_Click;
            // 
            // btnAssocFcNiv
            // 
            btnAssocFcNiv.Enabled = false;
            btnAssocFcNiv.Location = new System.Drawing.Point(1026, 219);
            btnAssocFcNiv.Margin = new Padding(5, 4, 5, 4);
            btnAssocFcNiv.Name = "btnAssocFcNiv";
            btnAssocFcNiv.Size = new System.Drawing.Size(195, 168);
            btnAssocFcNiv.TabIndex = 29;
            btnAssocFcNiv.Text = "Associar os funcionários da relação abaixo ao nível salarial correspondente";
            btnAssocFcNiv.UseVisualStyleBackColor = true;
            btnAssocFcNiv.Visible = false;
            btnAssocFcNiv.Click += btnAssocFcNiv_Click;
            // 
            // btnAssocVlrIndiv
            // 
            btnAssocVlrIndiv.Location = new System.Drawing.Point(668, 8);
            btnAssocVlrIndiv.Margin = new Padding(5, 4, 5, 4);
            btnAssocVlrIndiv.Name = "btnAssocVlrIndiv";
            btnAssocVlrIndiv.Size = new System.Drawing.Size(300, 34);
            btnAssocVlrIndiv.TabIndex = 15;
            btnAssocVlrIndiv.Text = "Fixar SB direto pelo recebido";
            btnAssocVlrIndiv.UseVisualStyleBackColor = true;
            btnAssocVlrIndiv.Visible = false;
            btnAssocVlrIndiv.Click += btnAssocVlrIndiv_Click;
            // 
            // btnAddProgress
            // 
            btnAddProgress.Enabled = false;
            btnAddProgress.Location = new System.Drawing.Point(698, 386);
            btnAddProgress.Margin = new Padding(5, 4, 5, 4);
            btnAddProgress.Name = "btnAddProgress";
            btnAddProgress.Size = new System.Drawing.Size(322, 34);
            btnAddProgress.TabIndex = 30;
            btnAddProgress.TabStop = false;
            btnAddProgress.Text = "Adicionar progressões";
            btnAddProgress.UseVisualStyleBackColor = true;
            btnAddProgress.Visible = false;
            btnAddProgress.Click += btnAddProgress_Click;
            // 
            // ChBxUtilRef
            // 
            ChBxUtilRef.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ChBxUtilRef.Location = new System.Drawing.Point(709, -4);
            ChBxUtilRef.Name = "ChBxUtilRef";
            ChBxUtilRef.Size = new System.Drawing.Size(298, 47);
            ChBxUtilRef.TabIndex = 31;
            ChBxUtilRef.Text = "Considerar as Qtdes do Vcto (Horista dividir por 100 e demais por 30)";
            ChBxUtilRef.UseVisualStyleBackColor = true;
            ChBxUtilRef.CheckedChanged += ChBxUtilRef_CheckedChanged;
            // 
            // frmAjusVlrCargoMig
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1248, 858);
            Margin = new Padding(8, 9, 8, 9);
            MaximizeBox = true;
            Name = "frmAjusVlrCargoMig";
            Text = "Assistente auxiliar para ajuste de Cargos com mais de um valor";
            WindowState = FormWindowState.Maximized;
            FormClosing += frmAjusVlrCargoMig_FormClosing;
            Shown += frmAjusVlrCargoMig_Shown;
            KeyDown += frmAjusVlrCargoMig_KeyDown;
            panel2.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)listCargos).EndInit();
            ((System.ComponentModel.ISupportInitialize)listFunc).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
