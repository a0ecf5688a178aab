using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using comum;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Shows the employees (or any rows) of a query, of a table or of the selection saved in
    /// memory, each with a check box. On OK the unchecked rows are saved in memory under
    /// frmFolha.getTitMatrFora() and, when chBxSalvar is checked, the checked rows under
    /// frmFolha.getTitMatrChec(); ajustTblTempor then narrows the callers' tables. Opened for
    /// viewing only (ehSelecao false), the list has no check boxes and btnOk writes it as HTML.
    /// </summary>
    public partial class frmExibFuncFil : frmDialogo
    {
        private DataTable FTabela = new DataTable();
        private bool FEhSelecao = true;
        private bool FClicouOK = false;
        private bool FCarregando = false;

        /// <summary>
        /// sql: query whose rows are listed. When it is empty, sqlWher is applied to the employee
        /// query (matrícula, name, unit); when both are empty, the selection saved in memory is
        /// listed. marcTodos starts every row checked.
        /// </summary>
        public frmExibFuncFil(string sql, string sqlWher, bool ehSelecao, bool marcTodos)
        {
            InitializeComponent();
            FEhSelecao = ehSelecao;
            DataTable tbl = null;
            if (sql.Trim().Equals("") && sqlWher.Trim().Equals(""))
            {
                int idx = 0;
                string xml = infoBD.frmPrin.getXMLMemor(frmFolha.getTitMatrChec(), ref idx);
                if (!xml.Equals(""))
                {
                    DataSet dsMem = Funcoes.getDsXML(xml);
                    if (dsMem != null && dsMem.Tables.Count > 0)
                        tbl = dsMem.Tables[0];
                }
            }
            else
            {
                if (sql.Trim().Equals(""))
                    sql = "select SV.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE from SERVI_VINCU SV" +
                          " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                          " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE" +
                          " join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO" +
                          " join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR" +
                          " join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO" +
                          " join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " + sqlWher +
                          " order by S.NOMES_SERVI";
                utils.inicParada("Aguarde, carregando os servidores...");
                DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                utils.finalParada();
                tbl = ds.Tables[0];
            }
            carrLista(tbl, marcTodos);
        }

        public frmExibFuncFil(DataTable tbl, bool ehSelecao, bool marcTodos)
        {
            InitializeComponent();
            FEhSelecao = ehSelecao;
            carrLista(tbl, marcTodos);
        }

        public frmExibFuncFil(DataTable tbl) : this(tbl, true, true)
        {
        }

        /// <summary>
        /// True once the user confirmed the selection with OK.
        /// </summary>
        public bool ClicouOK
        {
            get { return FClicouOK; }
        }

        /// <summary>
        /// One item per row, its Tag holding the row. A table with CODIG_VINCU, NOMES_SERVI and
        /// DESCR_SECRE shows those three; any other table shows all its columns in order.
        /// </summary>
        private void carrLista(DataTable tbl, bool marcTodos)
        {
            if (tbl != null)
                FTabela = tbl;
            string[] cols;
            if (FTabela.Columns.Contains("CODIG_VINCU") && FTabela.Columns.Contains("NOMES_SERVI") && FTabela.Columns.Contains("DESCR_SECRE"))
                cols = new string[] { "CODIG_VINCU", "NOMES_SERVI", "DESCR_SECRE" };
            else
            {
                cols = new string[FTabela.Columns.Count];
                for (int i = 0; i < FTabela.Columns.Count; i++)
                    cols[i] = FTabela.Columns[i].ColumnName;
            }
            lista.CheckBoxes = FEhSelecao;
            chBxTodos.Visible = FEhSelecao;
            chBxSalvar.Visible = FEhSelecao;
            if (!FEhSelecao)
                btnOk.Text = "&Gerar HTML";
            FCarregando = true;
            lista.BeginUpdate();
            lista.Items.Clear();
            foreach (DataRow row in FTabela.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                ListViewItem item = new ListViewItem(cols.Length > 0 ? row[cols[0]].ToString() : "");
                for (int i = 1; i < cols.Length; i++)
                    item.SubItems.Add(row[cols[i]].ToString());
                item.Tag = row;
                item.Checked = FEhSelecao && marcTodos;
                lista.Items.Add(item);
            }
            lista.EndUpdate();
            FCarregando = false;
            chBxTodos.Checked = FEhSelecao && marcTodos;
            atuaTotal();
        }

        private void atuaTotal()
        {
            if (FEhSelecao)
                lblTotal.Text = "Selecionados: " + lista.CheckedItems.Count.ToString() + " de " + lista.Items.Count.ToString();
            else
                lblTotal.Text = "Total: " + lista.Items.Count.ToString();
        }

        private void lista_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!FCarregando)
                atuaTotal();
        }

        private void chBxTodos_Click(object sender, EventArgs e)
        {
            FCarregando = true;
            lista.BeginUpdate();
            foreach (ListViewItem item in lista.Items)
                item.Checked = chBxTodos.Checked;
            lista.EndUpdate();
            FCarregando = false;
            atuaTotal();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!FEhSelecao)
            {
                gerHtml();
                return;
            }
            DataTable tblChec = FTabela.Clone();
            DataTable tblFora = FTabela.Clone();
            foreach (ListViewItem item in lista.Items)
            {
                if (item.Checked)
                    tblChec.ImportRow((DataRow)item.Tag);
                else
                    tblFora.ImportRow((DataRow)item.Tag);
            }
            infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrFora(), tblFora.Rows.Count > 0 ? Funcoes.getXMLTblSemAjust(tblFora) : "");
            if (chBxSalvar.Checked)
                infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrChec(), tblChec.Rows.Count > 0 ? Funcoes.getXMLTblSemAjust(tblChec) : "");
            tblChec.Dispose();
            tblFora.Dispose();
            FClicouOK = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Writes the list as shown (column titles of the list) to an HTML file beside the
        /// program and opens it.
        /// </summary>
        private void gerHtml()
        {
            DataTable tbl = new DataTable("LISTA");
            foreach (ColumnHeader col in lista.Columns)
            {
                string nome = col.Text;
                while (tbl.Columns.Contains(nome))
                    nome += "_";
                tbl.Columns.Add(nome);
            }
            foreach (ListViewItem item in lista.Items)
            {
                DataRow row = tbl.NewRow();
                for (int i = 0; i < tbl.Columns.Count && i < item.SubItems.Count; i++)
                    row[i] = item.SubItems[i].Text;
                tbl.Rows.Add(row);
            }
            string nomArq = Application.StartupPath + "\\ListaServidores.html";
            string arq = utils.getHTMLTbl(tbl, nomArq);
            tbl.Dispose();
            if (arq.Equals(nomArq))
                utils.abreArquiv(arq);
        }

        /// <summary>
        /// With a table of rows to keep, keeps in tbl only the rows whose CODIG_VINCU is in it.
        /// With null, removes from tbl the rows left unchecked in the last selection (saved in
        /// memory under frmFolha.getTitMatrFora()).
        /// </summary>
        public static void ajustTblTempor(DataTable tbl, DataSet dsFiltro)
        {
            if (dsFiltro != null)
            {
                if (dsFiltro.Tables.Count > 0)
                    ajustTblTempor(tbl, dsFiltro.Tables[0], getColMatr(tbl), getColMatr(dsFiltro.Tables[0]));
                return;
            }
            int idx = 0;
            string xml = infoBD.frmPrin.getXMLMemor(frmFolha.getTitMatrFora(), ref idx);
            if (xml.Equals(""))
                return;
            DataSet dsFora = Funcoes.getDsXML(xml);
            if (dsFora != null && dsFora.Tables.Count > 0)
                remLinhas(tbl, dsFora.Tables[0], getColMatr(tbl), getColMatr(dsFora.Tables[0]), false);
            if (dsFora != null)
                dsFora.Dispose();
        }

        public static void ajustTblTempor(DataTable tbl, DataSet dsFiltro, string colTbl, string colFiltro)
        {
            if (dsFiltro != null && dsFiltro.Tables.Count > 0)
                ajustTblTempor(tbl, dsFiltro.Tables[0], colTbl, colFiltro);
        }

        /// <summary>
        /// Keeps in tbl only the rows whose colTbl value is found in column colFiltro of tblFiltro.
        /// </summary>
        public static void ajustTblTempor(DataTable tbl, DataTable tblFiltro, string colTbl, string colFiltro)
        {
            if (tblFiltro != null)
                remLinhas(tbl, tblFiltro, colTbl, colFiltro, true);
        }

        /// <summary>
        /// Removes from ds.Tables[0] the rows whose colDs value is found in column colTbl of tbl.
        /// </summary>
        public static void remDuplicMatric(ref DataSet ds, DataTable tbl, string colDs, string colTbl)
        {
            if (ds != null && ds.Tables.Count > 0 && tbl != null)
                remLinhas(ds.Tables[0], tbl, colDs, colTbl, false);
        }

        private static string getColMatr(DataTable tbl)
        {
            if (tbl.Columns.Contains("CODIG_VINCU") || tbl.Columns.Count == 0)
                return "CODIG_VINCU";
            return tbl.Columns[0].ColumnName;
        }

        /// <summary>
        /// manter true: keeps only the rows found in tblRef; false: removes them.
        /// </summary>
        private static void remLinhas(DataTable tbl, DataTable tblRef, string colTbl, string colRef, bool manter)
        {
            HashSet<string> valores = new HashSet<string>();
            foreach (DataRow r in tblRef.Rows)
                if (r.RowState != DataRowState.Deleted)
                    valores.Add(r[colRef].ToString().Trim());
            for (int i = tbl.Rows.Count - 1; i >= 0; i--)
            {
                DataRow r = tbl.Rows[i];
                if (r.RowState == DataRowState.Deleted)
                    continue;
                if (valores.Contains(r[colTbl].ToString().Trim()) != manter)
                    tbl.Rows.RemoveAt(i);
            }
        }
    }
}
