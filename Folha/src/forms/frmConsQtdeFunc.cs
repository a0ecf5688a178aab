/*
 * Counts bonds in SERVI_VINCU grouped by budget unit, section, setor or function, and shows them
 * in a grid with a total. The situation option and the optional filter from frmFiltCons narrow the
 * query; the filter is kept in FFiltro across consultations. The Excel export writes the table
 * currently shown in the grid.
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
    /// Headcount: number of bonds per budget unit, department, employment bond (situation) or
    /// function, for the active bonds or all not dismissed, optionally restricted by the simple
    /// filter; with export to Excel.
    /// </summary>
    public partial class frmConsQtdeFunc : frmDialogo
    {
        /// <summary>
        /// WHERE fragment from frmFiltCons, empty for no filter; it is appended after "and", so it
        /// must be a complete condition over the aliases used in btnOk_Click.
        /// </summary>
        private string FFiltro = "";

        public frmConsQtdeFunc()
        {
            InitializeComponent();
            rbAgr_UO.Checked = true;
            rbSit_Ativos.Checked = true;
        }

        private void btnFiltro_Click(object sender, EventArgs e)
        {
            frmFiltCons frm = new frmFiltCons(true, false, "", "");
            // Cancelling the filter dialog keeps the previous filter.
            if (frm.ShowDialog() == DialogResult.OK)
                FFiltro = frm.SqlWher.Trim();
            frm.Dispose();
            lblFiltro.Text = FFiltro.Equals("") ? "Sem filtro" : "Filtro aplicado";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string cod, desc;
            // Budget unit is the fallback when no other grouping option is checked.
            if (rbAgr_Secao.Checked) { cod = "SC.CODIG_SECAO"; desc = "SC.DESCR_SECAO"; }
            else if (rbAgr_Setor.Checked) { cod = "ST.CODIG_SETOR"; desc = "ST.DESCR_SETOR"; }
            else if (rbAgr_Funcao.Checked) { cod = "FC.CODIG_CARGO"; desc = "FC.DESCR_CARGO"; }
            else { cod = "SEC.CODIG_SECRE"; desc = "SEC.DESCR_SECRE"; }
            // These are inner joins, so a bond missing any joined row, including its function, is
            // not counted.
            string sql = "select " + cod + " as CODIGO, " + desc + " as DESCRICAO, count(SV.CODIG_VINCU) as QTDE from SERVI_VINCU SV " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +
                "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR " +
                "join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO where ";
            // "Apenas ativos" keeps only SITUA_SERVI = '1'; the other option excludes only '2'.
            sql += rbSit_Ativos.Checked ? "SV.SITUA_SERVI = '1'" : "SV.SITUA_SERVI <> '2'";
            if (!FFiltro.Equals(""))
                sql += " and " + FFiltro;
            sql += " group by " + cod + ", " + desc + " order by " + desc;
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            listQtde.DataSource = ds.Tables[0];
            listQtde.Columns["DESCRICAO"].Width = 320;
            int tot = 0;
            // Sums the group counts for the label: groups of 12, 30 and 5 give 47.
            foreach (DataRow dr in ds.Tables[0].Rows)
                tot += Funcoes.StrToIntDef(dr["QTDE"].ToString(), 0);
            lblTotal.Text = "Total de servidores: " + tot.ToString();
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Nothing is exported until a consultation has returned rows.
            if (listQtde.Rows.Count == 0)
                return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Planilha Excel|*.xls";
            dlg.FileName = "QuantidadeServidores.xls";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Writes the grid's table to the chosen file, then opens that file.
                ModelPers.getExcelTbl(utils.getTblDGV(listQtde), dlg.FileName, true, "", true, null);
                utils.abreArquiv(dlg.FileName);
            }
            dlg.Dispose();
        }
    }
}
