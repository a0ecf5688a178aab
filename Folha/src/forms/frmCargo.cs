/*
 * Maintains the position register and its salary history, and supplies report helpers that other
 * screens call statically. The constructor binds each edit control to a field of one shared Cargo
 * object. frmCargoShown then hooks that object's load and insert events and the base form's new,
 * save, delete and cancel events, so the linked descriptions and the salary grid are refreshed
 * whenever the record changes. Salary rows are keyed by position code plus start day and are
 * written at once, apart from the main save. getUtilCargFunc builds a count table from two grouped
 * queries and hands it to exbRelFunc, which assembles a grid window at run time.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Register of positions/functions (CARGO) with their salary history (CARGO_SALARIO). Also
    /// holds the static helpers other screens use: exbRelFunc shows any table in a grid window,
    /// getSequenc gives the next free position code, getCBOTamAj pads a CBO to six digits,
    /// attCBO fills the CBO table with the codes in use and getUtilCargFunc lists how many
    /// active bonds use each position.
    /// </summary>
    public partial class frmCargo : frmCadastro
    {
        /// <summary>
        /// The single Cargo instance shared by the bound controls, the event handlers and the
        /// salary methods; it is never null once the constructor has run.
        /// </summary>
        private Cargo cargo;

        public frmCargo(Cargo objCargo)
        {
            InitializeComponent();
            // With no position passed in, a blank Cargo is used, so the form opens empty for a new
            // record.
            cargo = objCargo ?? new Cargo();
            Objeto = cargo;
            ultCpo = edtHoraMes;
            cpoDescr = edtDescricao;
            utils.setObjSrcRPMControl(cargo, this);
            // Each DataField ties a control to the Cargo field it shows; the two
            // linked-description boxes are not bound and are filled by hand in aoCarrObjeto.
            lblCodigo.DataField = cargo.Chave;
            edtDescricao.DataField = cargo.Nome;
            edtCbo.DataField = cargo.Cbo;
            edtCodRPMCg.DataField = cargo.CarVinc;
            edtCodRPMSt.DataField = cargo.SetVinc;
            edtQtdVagas.DataField = cargo.QtdVagas;
            edtSalario.DataField = cargo.Salario;
            edtTabProgr.DataField = cargo.TabProgr;
            edtMxProgr.DataField = cargo.MxProgr;
            edtHoraMes.DataField = cargo.HoraMes;
            chBxAtivo.DataField = cargo.Ativo;
            chBxProgAut.DataField = cargo.ProgAut;
            chBxAcumFunc.DataField = cargo.AcumFunc;
            // A position handed in already loaded opens on that record, ready for editing.
            if (objCargo != null && !Funcao.chavNula(objCargo))
                TpAbert = Tipos.ShowFormCad.tpAlterar;
        }

        /// <summary>
        /// Next free position code; 999999 is the reserved "no function" code.
        /// </summary>
        public static int getSequenc(Cargo cargo)
        {
            return infoBD.getSequencial(cargo.Chave, new int[] { 999999 });
        }

        private void antInserir()
        {
            // Runs from the OnBeforeInsert hook, so the code is taken only when a new position is
            // actually written, not when the user starts a new record.
            cargo.Chave.Value = getSequenc(cargo);
        }

        private void antClicNov()
        {
            // Defaults for a new record: active, with the other two flags off; the description
            // boxes are cleared by hand because no DataField covers them.
            chBxAtivo.Checked = true;
            chBxProgAut.Checked = false;
            chBxAcumFunc.Checked = false;
            edtDescRPMCg.Text = "";
            edtDescRPMSt.Text = "";
            // In insert state carrSalar empties the grid and disables the salary buttons.
            carrSalar();
        }

        private void aoCarrObjeto()
        {
            // Each description is blanked before its lookup, so an empty link or a code that is
            // not found leaves it empty instead of showing the previous record's text.
            edtDescRPMCg.Text = "";
            if (!cargo.CarVinc.Value.ToString().Equals(""))
            {
                RPMCargo rpmCargo = new RPMCargo();
                rpmCargo.Chave.Value = cargo.CarVinc.Value;
                if (rpmCargo.setVlrObjChave())
                    edtDescRPMCg.Text = rpmCargo.Nome.Value.ToString();
            }
            edtDescRPMSt.Text = "";
            if (!cargo.SetVinc.Value.ToString().Equals(""))
            {
                RPMSetor rpmSetor = new RPMSetor();
                rpmSetor.Chave.Value = cargo.SetVinc.Value;
                if (rpmSetor.setVlrObjChave())
                    edtDescRPMSt.Text = rpmSetor.Nome.Value.ToString();
            }
            carrSalar();
        }

        /// <summary>
        /// Lists the salary history of the loaded position; the salary buttons work only on a
        /// saved position.
        /// </summary>
        private void carrSalar()
        {
            // Unbinding first clears the previous position's rows, even when the method returns
            // early below.
            listSalar.DataSource = null;
            // A position counts as saved only when it has a code and is not being inserted,
            // because each salary row refers to the code of a stored position.
            bool temChave = !cargo.Chave.Value.ToString().Equals("") && cargo.State != Tipos.State.dsInsert;
            btnIncSal.Enabled = temChave;
            btnExcSal.Enabled = false;
            btnNiveis.Enabled = temChave;
            if (!temChave)
                return;
            // Newest start day first.
            DataTable tblSal = utils.getTblParam("select CS.INICI_SALAR, CS.VALOR_SALAR from CARGO_SALARIO CS where CS.CODIG_CARGO = @p0 order by CS.INICI_SALAR desc",
                Funcoes.StrToInt(cargo.Chave.Value.ToString()));
            listSalar.DataSource = tblSal;
            listSalar.Columns["INICI_SALAR"].HeaderText = "Início";
            listSalar.Columns["INICI_SALAR"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listSalar.Columns["INICI_SALAR"].Width = 110;
            listSalar.Columns["VALOR_SALAR"].HeaderText = "Valor";
            listSalar.Columns["VALOR_SALAR"].DefaultCellStyle.Format = "n";
            listSalar.Columns["VALOR_SALAR"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listSalar.Columns["VALOR_SALAR"].Width = 130;
            // Delete is offered only when the list has a row to act on.
            btnExcSal.Enabled = tblSal.Rows.Count > 0;
        }

        private void btnIncSal_Click(object sender, EventArgs e)
        {
            if (frmPrincipal.BloqAltUs)
            {
                MessageBox.Show("Esse usuário não tem permissão para alteração na Base de Dados!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!Funcao.valData(edtIniSal.Text))
            {
                Funcao.msgErroSimpl("Data de início inválida!");
                edtIniSal.Focus();
                return;
            }
            // Negative values are rejected; the fallback is -1, so text that cannot be read as a
            // value also falls below zero and is rejected.
            if (Funcoes.StrToCurrDef(edtVlrSal.Text, -1) < 0)
            {
                Funcao.msgErroSimpl("Valor inválido!");
                edtVlrSal.Focus();
                return;
            }
            CargoSalario cgSal = new CargoSalario();
            cgSal.ChavCarg.Value = cargo.Chave.Value;
            // The start day is written as dd/MM/yyyy, the same form btnExcSal and
            // listSalar_CellClick use, so all three build the same key for one salary row.
            cgSal.Inicio.Value = Funcoes.StrToDate(edtIniSal.Text).ToString("dd/MM/yyyy");
            // Position code plus start day identify a salary. If a row with that key exists, its
            // value is replaced; otherwise a new row is added. Entering a start day that is
            // already listed therefore never creates a duplicate.
            if (cgSal.setVlrObjChave())
            {
                cgSal.Valor.Value = Funcoes.StrToCurr(edtVlrSal.Text).ToString();
                cgSal.alterar();
            }
            else
            {
                cgSal.Valor.Value = Funcoes.StrToCurr(edtVlrSal.Text).ToString();
                cgSal.inserir();
            }
            cgSal = null;
            HouvAlter = true;
            edtIniSal.Text = "";
            edtVlrSal.Text = "";
            // Clears the edit boxes, then reloads the list so the new or changed row shows in
            // order.
            carrSalar();
        }

        private void btnExcSal_Click(object sender, EventArgs e)
        {
            if (listSalar.CurrentRow == null)
                return;
            if (frmPrincipal.BloqAltUs)
            {
                MessageBox.Show("Esse usuário não tem permissão para alteração na Base de Dados!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Confirma a exclusão do salário?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                CargoSalario cgSal = new CargoSalario();
                cgSal.ChavCarg.Value = cargo.Chave.Value;
                // The grid cell holds the stored date, which is reformatted exactly as in
                // btnIncSal to rebuild the same key.
                cgSal.Inicio.Value = Funcoes.StrToDate(listSalar.CurrentRow.Cells["INICI_SALAR"].Value.ToString()).ToString("dd/MM/yyyy");
                // Deletes only when the row is still found; one already gone is passed over
                // silently.
                if (cgSal.setVlrObjChave())
                    cgSal.excluir();
                cgSal = null;
                HouvAlter = true;
                carrSalar();
            }
        }

        private void btnNiveis_Click(object sender, EventArgs e)
        {
            // The level screen receives only the numeric code; it runs modally and is disposed
            // once closed.
            frmCargoNivel frmCN = new frmCargoNivel(Funcoes.StrToInt(cargo.Chave.Value.ToString()));
            frmCN.ShowDialog();
            frmCN.Dispose();
        }

        private void frmCargoShown(object sender, EventArgs e)
        {
            // The hooks are attached only here, so every later load, insert, new, save, delete and
            // cancel refreshes the descriptions and the salary list.
            cargo.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            cargo.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            BefCcNov += new frmCadastro.BefCcNovEventHandler(antClicNov);
            AftCcSalv += new frmCadastro.AftCcSalvEventHandler(carrSalar);
            AftCcExc += new frmCadastro.AftCcExcEventHandler(carrSalar);
            AftCcCanc += new frmCadastro.AftCcCancEventHandler(carrSalar);

            // Each lookup button is told which query object to search and which boxes receive the
            // chosen code and description.
            btnRPMCg.ObjConsulta = new RPMCargo();
            btnRPMCg.IndxCpoCodRet = 0;
            btnRPMCg.IndxCpoDescRet = 1;
            btnRPMCg.CpoCodigo = edtCodRPMCg;
            btnRPMCg.CpoDescricao = edtDescRPMCg;

            btnRPMSt.ObjConsulta = new RPMSetor();
            btnRPMSt.IndxCpoCodRet = 0;
            btnRPMSt.IndxCpoDescRet = 1;
            btnRPMSt.CpoCodigo = edtCodRPMSt;
            btnRPMSt.CpoDescricao = edtDescRPMSt;

            // A position passed in already loaded was filled before OnAfterLoadControl was hooked,
            // so its descriptions and salaries are loaded here by a direct call.
            if (!Funcao.chavNula(cargo))
                aoCarrObjeto();
            else
                carrSalar();
        }

        /// <summary>
        /// Copying the clicked row into the edit boxes lets the user change the value and press
        /// include, which then updates that same row by its start day.
        /// </summary>
        private void listSalar_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (listSalar.CurrentRow == null)
                return;
            edtIniSal.Text = Funcoes.StrToDate(listSalar.CurrentRow.Cells["INICI_SALAR"].Value.ToString()).ToString("dd/MM/yyyy");
            // A value that cannot be read is shown as 0.
            edtVlrSal.Text = Funcoes.StrToCurrDef(listSalar.CurrentRow.Cells["VALOR_SALAR"].Value.ToString(), 0).ToString("n");
        }

        #region Métodos estáticos usados por outras telas

        /// <summary>
        /// CBO codes are stored as numbers, so a leading zero is lost; this gives the six-digit
        /// code back ("" stays "").
        /// </summary>
        public static string getCBOTamAj(string cbo)
        {
            // For example, the digits 22315 come back as 022315.
            string num = Funcao.soNumero(cbo);
            if (num.Equals(""))
                return "";
            // PadLeft never shortens, so a code longer than six digits is returned unchanged.
            return num.PadLeft(6, '0');
        }

        /// <summary>
        /// Adds to the CBO table every CBO code used by a position and not yet in it, described
        /// by the first position name that uses it, so the CBO lookup lists them.
        /// </summary>
        public static void attCBO()
        {
            try
            {
                // min picks the alphabetically lowest name among the positions sharing one CBO.
                // CBO_CARGO > 0 skips positions without a code, and the not exists clause skips
                // codes already listed, so a second run adds nothing new.
                DataSet ds = infoBD.ObjConexao.getDataSet("select C.CBO_CARGO, min(C.DESCR_CARGO) as DESCR_CARGO from CARGO C" +
                    " where C.CBO_CARGO > 0 and not exists (select CB.CODIG_CBO from CBO CB where CB.CODIG_CBO = C.CBO_CARGO)" +
                    " group by C.CBO_CARGO", ref infoBD.Conn, false);
                if (ds == null || ds.Tables.Count == 0)
                    return;
                // One insert per missing code; any failure jumps to the catch, and the inserts
                // already made stay.
                foreach (DataRow dr in ds.Tables[0].Rows)
                    utils.execParam("insert into CBO (CODIG_CBO, DESCR_CBO) values (@p0, @p1)",
                                    Funcoes.StrToInt(dr["CBO_CARGO"].ToString()), dr["DESCR_CARGO"].ToString());
                ds.Dispose();
            }
            catch
            {
                // A database without the CBO table keeps working without the lookup list.
            }
        }

        /// <summary>
        /// Lists, for the bonds chosen in the simple filter, how many active bonds hold each
        /// position as cargo and as function.
        /// </summary>
        public static void getUtilCargFunc()
        {
            // This base condition always applies; a filter chosen in the dialog is joined to it
            // with and.
            string sqlWher = "where SV.SITUA_SERVI <> '2'";
            frmFiltCons frmFiltC = new frmFiltCons(true, false, "", "");
            DialogResult dr = frmFiltC.ShowDialog();
            // OK with a blank filter keeps only the base condition.
            if (dr == DialogResult.OK && !frmFiltC.SqlWher.Trim().Equals(""))
                sqlWher += " and " + frmFiltC.SqlWher;
            frmFiltC.Dispose();
            // Cancelling the dialog ends here, before any query runs.
            if (dr != DialogResult.OK)
                return;
            // These are inner joins, so a bond whose secretaria, seção, setor, cargo or function
            // code has no matching row is left out of both counts.
            string joins = " from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO" +
                " join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO" +
                " join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO ";
            utils.inicParada("Aguarde, montando a relação...");
            // Both queries count the same filtered bonds, once grouped by cargo code and once by
            // function code.
            DataSet dsCarg = infoBD.ObjConexao.getDataSet("select CG.CODIG_CARGO, CG.DESCR_CARGO, count(SV.CODIG_VINCU) as QTDE" + joins + sqlWher +
                " group by CG.CODIG_CARGO, CG.DESCR_CARGO", ref infoBD.Conn);
            DataSet dsFunc = infoBD.ObjConexao.getDataSet("select FC.CODIG_CARGO, FC.DESCR_CARGO, count(SV.CODIG_VINCU) as QTDE" + joins + sqlWher +
                " group by FC.CODIG_CARGO, FC.DESCR_CARGO", ref infoBD.Conn);
            DataTable tbl = new DataTable();
            tbl.Columns.Add("CODIGO");
            tbl.Columns.Add("DESCRICAO");
            tbl.Columns.Add("QTDE_CARGO", typeof(int));
            tbl.Columns.Add("QTDE_FUNCAO", typeof(int));
            // Cargo counts come in first with the function count at 0. Each function count then
            // fills the matching row or adds a row with a cargo count of 0. For example, code 10
            // held by 5 bonds as cargo and 2 as function ends as one row, 10, 5, 2.
            foreach (DataRow r in dsCarg.Tables[0].Rows)
                tbl.Rows.Add(r["CODIG_CARGO"].ToString(), r["DESCR_CARGO"].ToString(), Funcoes.StrToInt(r["QTDE"].ToString()), 0);
            foreach (DataRow r in dsFunc.Tables[0].Rows)
            {
                DataRow lin = utils.getLinhaTBL(tbl, "CODIGO", r["CODIG_CARGO"].ToString());
                if (lin == null)
                    tbl.Rows.Add(r["CODIG_CARGO"].ToString(), r["DESCR_CARGO"].ToString(), 0, Funcoes.StrToInt(r["QTDE"].ToString()));
                else
                    lin["QTDE_FUNCAO"] = Funcoes.StrToInt(r["QTDE"].ToString());
            }
            dsCarg.Dispose();
            dsFunc.Dispose();
            utils.finalParada();
            // ToTable takes a copy in the view's order, so the window lists positions by
            // description.
            tbl.DefaultView.Sort = "DESCRICAO";
            exbRelFunc(tbl.DefaultView.ToTable(), "Cargos/Funções utilizados pelos servidores filtrados", true, new ColReport[] {
                new ColReport() { FieldName = "CODIGO", Display = "Código", Tamanho = 80 },
                new ColReport() { FieldName = "DESCRICAO", Display = "Descrição", Tamanho = 400 },
                new ColReport() { FieldName = "QTDE_CARGO", Display = "Qtde como cargo", Tamanho = 120 },
                new ColReport() { FieldName = "QTDE_FUNCAO", Display = "Qtde como função", Tamanho = 120 } });
            // exbRelFunc waits until its window is closed, so the table is no longer in use here.
            tbl.Dispose();
        }

        public static void exbRelFunc(DataTable tbl, string titulo)
        {
            // Shortcut with no column settings and no auto sizing.
            exbRelFunc(tbl, titulo, false, null);
        }

        public static void exbRelFunc(DataTable tbl, string titulo, bool ajustCols)
        {
            // Shortcut with no column settings.
            exbRelFunc(tbl, titulo, ajustCols, null);
        }

        /// <summary>
        /// Shows the table, read only, in a grid window with the title as caption. cols, when
        /// given, name (Display) and size (Tamanho, in pixels) the columns by FieldName;
        /// ajustCols sizes the other columns to their contents.
        /// </summary>
        public static void exbRelFunc(DataTable tbl, string titulo, bool ajustCols, ColReport[] cols)
        {
            // A null table shows no window at all.
            if (tbl == null)
                return;
            frmDialogo frm = new frmDialogo();
            frm.Name = "frmExbRelFunc";
            // A blank title falls back to "Relação".
            frm.Text = titulo.Trim().Equals("") ? "Relação" : titulo;
            frm.FormBorderStyle = FormBorderStyle.Sizable;
            frm.MaximizeBox = true;
            frm.ClientSize = new Size(800, 500);
            // With OK hidden, Close is moved to the right edge and anchored there, so it follows
            // the window when it is resized.
            frm.btnOk.Visible = false;
            frm.btnFechar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            frm.btnFechar.Left = frm.panel2.ClientSize.Width - frm.btnFechar.Width - 4;
            Label lblTot = new Label();
            lblTot.AutoSize = true;
            lblTot.Location = new Point(6, 7);
            // The record count is read once, when the window is built.
            lblTot.Text = "Registros: " + tbl.Rows.Count.ToString();
            frm.panel2.Controls.Add(lblTot);
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoGenerateColumns = true;
            frm.panel1.Controls.Add(grid);
            grid.DataSource = tbl;
            // Column settings wait for Shown, when the columns generated from the data source
            // exist. Auto sizing runs first, so any width given in cols overrides it.
            frm.Shown += delegate
            {
                if (ajustCols)
                    grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                if (cols != null)
                    foreach (ColReport c in cols)
                        if (c != null && c.FieldName != null && grid.Columns.Contains(c.FieldName))
                        {
                            DataGridViewColumn col = grid.Columns[c.FieldName];
                            if (c.Display != null && !c.Display.Equals(""))
                                col.HeaderText = c.Display;
                            if (c.Tamanho > 0)
                                col.Width = c.Tamanho;
                            // Every listed column takes its Visivel value, so an entry in cols
                            // also decides whether that column is shown.
                            col.Visible = c.Visivel;
                        }
            };
            // Modal; the window and its grid are disposed once the user closes it.
            frm.ShowDialog();
            frm.Dispose();
        }

        #endregion
    }
}
