/*
 * Lets the user tick which employee fields to list, keeps that choice as a saved Filtro, and runs
 * the listing through the static getTblConsDir, which builds one select over SERVI_VINCU and its
 * joined tables with a numbered alias per field and renames the columns afterwards. The list of
 * ticks and FCampos share one index, so the catalogue order loaded in carrCampos must not change
 * before getCamposMarcados reads the ticks. The advanced where clause is not held here but in
 * infoBD.frmPrin.AuxFiltAvanc, written by btnFiltro_Click and read by btnConsultar_Click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Query with configurable fields: the user ticks the employee fields to show (catalogue
    /// infoBD.getAllCpoCons), sets the advanced filter and lists the employees, with export to
    /// Excel. The ticked fields are kept as a saved filter (FILTRO, TIPO_CONSU = the form's type,
    /// '1' full filter, '4' SIOPE). Opened through getTblConsDir("MODEL_PERSO", ...) it only edits
    /// and saves the fields of the given filter (custom document models).
    /// </summary>
    public partial class frmCampConfgAv : frmDialogo
    {
        /// <summary>
        /// Form type; it also picks the saved filter's title, so each type keeps its own field set.
        /// </summary>
        private char FTipo;
        private Filtro FFiltro;
        /// <summary>
        /// True in the edit-only mode, where a successful save closes the dialog with OK.
        /// </summary>
        private bool FSoEditar = false;
        /// <summary>
        /// Catalogue loaded by carrCampos; entry i matches item i of listCampos.
        /// </summary>
        private campConsulta[] FCampos;

        /// <summary>
        /// Reuses the filter saved under this type's title when Existe finds one; otherwise
        /// prepares an unsaved filter with four default fields, which is inserted on the first
        /// save.
        /// </summary>
        public frmCampConfgAv(char tipo)
        {
            InitializeComponent();
            FTipo = tipo;
            if (tipo == '4')
                Text = "Consulta de servidores para o SIOPE";
            FFiltro = new Filtro();
            int chav = 0;
            if (FFiltro.Existe(getTitFiltro(), ref chav))
            {
                FFiltro.Chave.Value = chav;
                FFiltro.setVlrObjChave();
            }
            else
            {
                FFiltro = new Filtro();
                FFiltro.Titul.Value = getTitFiltro();
                FFiltro.TpConsul.Value = tipo.ToString();
                FFiltro.TpFiltro.Value = "1";
                FFiltro.CampFunc.Value = "|SV.CODIG_VINCU|S.NOMES_SERVI|S.CPF_SERVI|SEC.DESCR_SECRE|";
            }
            carrCampos();
        }

        /// <summary>
        /// Edit-only mode for an existing filter: querying and export are hidden, so the buttons
        /// can only change and save filtro's fields.
        /// </summary>
        private frmCampConfgAv(Filtro filtro)
        {
            InitializeComponent();
            FSoEditar = true;
            FFiltro = filtro;
            Text = "Campos do filtro: " + filtro.Titul.Value.ToString();
            btnFiltro.Visible = false;
            btnConsultar.Visible = false;
            btnExcel.Visible = false;
            btnOk.Text = "&Salvar";
            carrCampos();
        }

        private string getTitFiltro()
        {
            // For tipo '4' this gives "CAMPOS_CONF_4".
            return "CAMPOS_CONF_" + FTipo.ToString();
        }

        private void carrCampos()
        {
            FCampos = infoBD.getAllCpoCons(false);
            string sel = FFiltro.CampFunc.Value.ToString();
            listCampos.Items.Clear();
            // Ticks are found by matching the whole "|name|" token, so a field never counts as
            // ticked because its name is part of a longer saved name.
            foreach (campConsulta c in FCampos)
                listCampos.Items.Add(c.Display, sel.Contains("|" + c.Nome + "|"));
        }

        /// <summary>
        /// Builds the same "|name|...|" form that CampFunc stores; with items A and C ticked it
        /// returns "|A|C|", and with none ticked it returns just "|".
        /// </summary>
        private string getCamposMarcados()
        {
            string sel = "|";
            for (int i = 0; i < listCampos.Items.Count; i++)
                if (listCampos.GetItemChecked(i))
                    sel += FCampos[i].Nome + "|";
            return sel;
        }

        /// <summary>
        /// Saves the ticked fields in the filter (insert or update); Chave holds its key after.
        /// </summary>
        private bool salvFiltro()
        {
            FFiltro.CampFunc.Value = getCamposMarcados();
            if (FFiltro.CampFunc.Value.ToString().Equals("|"))
            {
                Funcao.msgErroSimpl("Marque ao menos um campo!");
                return false;
            }
            bool ok;
            // A key above zero means the filter is already stored; after an insert Chave keeps the
            // new key, so later saves update the same row instead of inserting again.
            if (Funcoes.StrToIntDef(FFiltro.Chave.Value.ToString(), 0) > 0)
                ok = FFiltro.alterar();
            else
            {
                FFiltro.Chave.Value = infoBD.getSequencial(FFiltro.Chave, null);
                ok = FFiltro.inserir();
            }
            return ok;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // In the main mode the form stays open after saving, so the user can still query.
            if (salvFiltro() && FSoEditar)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnFiltro_Click(object sender, EventArgs e)
        {
            // The dialog edits the shared advanced-filter object directly; only its SqlWher is
            // read back here.
            frmFilAvancado frm = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "1", null, false);
            frm.ShowDialog();
            frm.Dispose();
            lblFiltro.Text = infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals("") ? "Sem filtro" : "Filtro aplicado";
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            // A temporary, unsaved filter carries the ticked fields, so querying never changes the
            // stored choice.
            Filtro filt = new Filtro();
            filt.CampFunc.Value = getCamposMarcados();
            if (filt.CampFunc.Value.ToString().Equals("|"))
            {
                Funcao.msgErroSimpl("Marque ao menos um campo!");
                return;
            }
            string wher = infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim();
            // With no advanced filter, rows whose SV.SITUA_SERVI is '2' are left out.
            if (wher.Equals(""))
                wher = "SV.SITUA_SERVI <> '2'";
            DataTable tblCpos = null;
            DataTable tbl = getTblConsDir(wher, null, null, filt, true, -1, ref tblCpos);
            // The field/column map is not needed for the grid.
            tblCpos.Dispose();
            listDados.DataSource = tbl;
            lblQtde.Text = "Registros: " + tbl.Rows.Count.ToString();
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Nothing to export when the grid is empty, so no file dialog is shown.
            if (listDados.Rows.Count == 0)
                return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Planilha Excel|*.xls";
            dlg.FileName = "Consulta.xls";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Exports a table taken from the grid, so the file has the columns and rows the
                // grid shows.
                ModelPers.getExcelTbl(utils.getTblDGV(listDados), dlg.FileName, true, "", true, null);
                utils.abreArquiv(dlg.FileName);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Loads the pieces of a saved advanced filter (ITEM_FILTRO, in IDX_XML order) into
        /// auxFilt.FTodXMLBkpSeq, undoing the "{}" quote swap made when it was saved.
        /// </summary>
        public static void carrFiltSalv(Filtro filtro, auxFiltAvanc auxFilt)
        {
            DataTable tblItens = utils.getTblParam("select IDX_XML, TEXTO_XML, BIN_XML from ITEM_FILTRO where CHAVE_FILTRO = @p0 order by IDX_XML",
                Funcoes.StrToIntDef(filtro.Chave.Value.ToString(), 0));
            // The array has at least 8 slots; a highest IDX_XML of 10 raises it to 11, and slots
            // with no row stay "".
            int tam = 8;
            foreach (DataRow dr in tblItens.Rows)
                tam = Math.Max(tam, Funcoes.StrToIntDef(dr["IDX_XML"].ToString(), 0) + 1);
            string[] seqs = new string[tam];
            for (int i = 0; i < tam; i++)
                seqs[i] = "";
            foreach (DataRow dr in tblItens.Rows)
            {
                string txt;
                // Binary content, when present, is decoded with the system's default encoding and
                // wins over TEXTO_XML.
                if (dr["BIN_XML"] is byte[])
                    txt = System.Text.Encoding.Default.GetString((byte[])dr["BIN_XML"]);
                else
                    txt = dr["TEXTO_XML"].ToString();
                seqs[Funcoes.StrToIntDef(dr["IDX_XML"].ToString(), 0)] = txt.Replace("{}", "'");
            }
            tblItens.Dispose();
            auxFilt.FTodXMLBkpSeq = seqs;
        }

        /// <summary>
        /// Employee data for a where clause, one column per field: the fields of filtro.CampFunc
        /// ("|alias.COLUMN|..."), or all catalogue fields when filtro is null, named by the
        /// catalogue's display names, plus the cpoExt columns holding the vlrExt values.
        /// tblCampos gets each field (NOME_CAMPO) with its column name (APEL_EMCOL). With
        /// sqlWher "MODEL_PERSO" it opens the field editor of filtro and returns an empty table.
        /// </summary>
        public static DataTable getTblConsDir(string sqlWher, string[] cpoExt, string[] vlrExt, Filtro filtro, bool ehServidor, int tpVinc, ref DataTable tblCampos)
        {
            tblCampos = new DataTable("CAMPOS");
            tblCampos.Columns.Add("NOME_CAMPO");
            tblCampos.Columns.Add("APEL_EMCOL");
            // "MODEL_PERSO" is a mode switch, not a where clause: only the field editor runs and
            // no query is made.
            if (sqlWher.Equals("MODEL_PERSO"))
            {
                frmCampConfgAv frm = new frmCampConfgAv(filtro);
                frm.ShowDialog();
                frm.Dispose();
                return new DataTable();
            }
            campConsulta[] todos = infoBD.getAllCpoCons(true);
            List<string> nomes = new List<string>();
            // Without a filter every catalogue field is selected; with one, CampFunc is split on
            // '|', blanks dropped and repeated names kept once.
            if (filtro == null)
                foreach (campConsulta c in todos)
                    nomes.Add(c.Nome);
            else
                foreach (string n in filtro.CampFunc.Value.ToString().Split('|'))
                    if (!n.Trim().Equals("") && !nomes.Contains(n.Trim()))
                        nomes.Add(n.Trim());
            string sql = "select ";
            List<string> apelidos = new List<string>();
            for (int i = 0; i < nomes.Count; i++)
            {
                string nome = nomes[i];
                string apel = "";
                foreach (campConsulta c in todos)
                    if (c.Nome.Equals(nome))
                        apel = c.Display;
                // A name such as "X.Y as Z" keeps only "X.Y" as the selected expression.
                string expr = nome;
                if (expr.ToUpper().Contains(" AS "))
                    expr = expr.Substring(0, expr.ToUpper().IndexOf(" AS "));
                // With no display name the text after the first dot is used, so "S.NOMES_SERVI"
                // becomes "NOMES_SERVI"; a repeat gets "_" added until unique.
                if (apel.Equals(""))
                    apel = expr.Substring(expr.IndexOf(".") + 1);
                while (apelidos.Contains(apel))
                    apel += "_";
                apelidos.Add(apel);
                tblCampos.Rows.Add(expr, apel);
                // Fields are selected as C0, C1, ... and renamed afterwards by position, so the
                // display names never appear inside the SQL.
                sql += expr + " as C" + i.ToString() + ", ";
            }
            // Drops the ", " left after the last field.
            sql = sql.Remove(sql.Length - 2);
            sql += " from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                   " left join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO left join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO" +
                   " left join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE left join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO" +
                   " left join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX";
            if (!sqlWher.Trim().Equals(""))
                sql += " where " + sqlWher;
            sql += " order by S.NOMES_SERVI";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            DataTable tbl = ds.Tables[0];
            // Renaming works by position, so it relies on the result columns coming back in select
            // order.
            for (int i = 0; i < apelidos.Count && i < tbl.Columns.Count; i++)
                tbl.Columns[i].ColumnName = apelidos[i];
            if (cpoExt != null)
                for (int x = 0; x < cpoExt.Length; x++)
                {
                    if (!tbl.Columns.Contains(cpoExt[x]))
                        tbl.Columns.Add(cpoExt[x]);
                    // Each extra column gets the same value in every row, or "" when vlrExt is
                    // null or shorter than cpoExt.
                    foreach (DataRow dr in tbl.Rows)
                        dr[cpoExt[x]] = vlrExt != null && x < vlrExt.Length ? vlrExt[x] : "";
                }
            // A DataTable belongs to at most one DataSet, so it is detached before the DataSet is
            // disposed and returned on its own.
            ds.Tables.Remove(tbl);
            ds.Dispose();
            return tbl;
        }
    }
}
