/*
 * Lists saved queries fetched through a web data service for the current company, lets the user
 * pick one, fills in its placeholders and runs it on the local database to show the result table.
 * On Shown the form loads each query as two text parts plus a title, sorted by title, and enables
 * the OK button only when at least one row arrived. getSQLConsAjust turns tokens into operators
 * and quotes, asks for a period and an advanced filter when the text needs them, and returns an
 * empty string when the period prompt is cancelled. FPeriod keeps the last period so the next
 * prompt starts from it.
 */
using Folha.classes;
using System;
using System.Data;
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmGerInstPerson : frmDialogo
    {
        /// <summary>
        /// Created in the Shown handler with today as both dates; getSQLConsAjust reads it, so the
        /// form must be shown before that method runs.
        /// </summary>
        private Periodo FPeriod;
        public frmGerInstPerson()
        {
            InitializeComponent();
        }

        private void frmGerInstPerson_Shown(object sender, EventArgs e)
        {
            FPeriod = new Periodo();
            FPeriod.Data1 = DateTime.Now;
            FPeriod.Data2 = DateTime.Now;
            // One particular principal CNPJ is swapped for another, so that company reads the
            // queries stored under the second number; only the digits go into the filter.
            string aux = Empresa.CnpjPrinc;
            if (aux.Equals("14031756000102"))
                aux = "22980999000115";
            string sql = "select SQL_INSTR, SQL2_INSTR, TITUL_INSTR from inst_direta where CNPJ_INSTR = '" +
                          Componentes.SYRELIN.Bases.Funcao.soNumero(aux) + "' and SQL_INSTR like 'select%'";
            cf3.cf3 web1 = (cf3.cf3)utils.getServCF(true, "cf3");
            DataSet ds = utils.getDSWEB(sql, "AGUARDE, buscando as instruções...");
            if (ds.Tables.Count > 0)
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataView dv = ds.Tables[0].DefaultView;
                    dv.Sort = "TITUL_INSTR";
                    // ToTable copies the sorted view, so the grid keeps its data after dv is
                    // disposed below.
                    lista.DataSource = dv.ToTable();
                    lista.Columns["SQL_INSTR"].Visible = false;
                    lista.Columns["SQL2_INSTR"].Visible = false;
                    lista.Columns["TITUL_INSTR"].HeaderText = "TÍTULO DA CONSULTA";
                    lista.Columns["TITUL_INSTR"].Width = 500;
                    dv.Dispose();
                    btnOk.Enabled = true;
                }
            ds.Dispose();
            ds = null;
        }

        public string getSQLConsAjust(string sqlOrig)
        {
            // Example: "VALOR _MAIOR_ 5 and NOME = _A_X_A_" becomes "VALOR > 5 and NOME = 'X'".
            sqlOrig = sqlOrig.Replace("_DIFER_", "<>");
            sqlOrig = sqlOrig.Replace("_MENOR_", "<");
            sqlOrig = sqlOrig.Replace("_MAIOR_", ">");
            sqlOrig = sqlOrig.Replace("_A_", "'");
            // Both markers are needed; text with only one of them keeps it unreplaced.
            if (sqlOrig.Contains(":data1") && sqlOrig.Contains(":data2"))
            {
                FPeriod = utils.getPeriod("Informe o período requisitado na consulta:", FPeriod.Data1, FPeriod.Data2);
                // A MinValue start date is taken as a cancelled prompt; the empty result makes
                // btnOk_Click stop.
                if (FPeriod.Data1 == DateTime.MinValue)
                    return "";
                Componentes.SYRELIN.Bases.ExecBanco ex = new Componentes.SYRELIN.Bases.ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                sqlOrig = sqlOrig.Replace(":data1", "'" + ex.getFormDatSQL(FPeriod.Data1) + "'");
                sqlOrig = sqlOrig.Replace(":data2", "'" + ex.getFormDatSQL(FPeriod.Data2) + "'");
                ex = null;
            }

            if (sqlOrig.Contains("_FILTRO1_") || sqlOrig.Contains("_FILTRO2_"))
            {
                string nomeFiltro = "1";
                // When both markers appear, filter 2 wins; filter 1 also hides the event type and
                // leave tabs.
                if (sqlOrig.Contains("_FILTRO2_"))
                    nomeFiltro = "2";
                frmFilAvancado frmFiltro = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, nomeFiltro, null, false);
                if (nomeFiltro.Equals("1"))
                {
                    frmFiltro.tabControl1.TabPages.Remove(frmFiltro.tabTipEv);
                    frmFiltro.tabControl1.TabPages.Remove(frmFiltro.tabAfast);
                }
                frmFiltro.ChBxApenAtiv.Visible = false;
                string aux = "";
                if (frmFiltro.ShowDialog() == DialogResult.OK)
                    if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Equals(""))
                        aux = infoBD.frmPrin.AuxFiltAvanc.SqlWher;
                frmFiltro.Dispose();
                // With no filter chosen, only markers written as "and _FILTRO1_" or "and
                // _FILTRO2_" are removed.
                if (!aux.Equals(""))
                    sqlOrig = sqlOrig.Replace("_FILTRO1_", aux).Replace("_FILTRO2_", aux);
                else
                    sqlOrig = sqlOrig.Replace("and _FILTRO1_", "").Replace("and _FILTRO2_", "");
            }
            return sqlOrig;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            lista.Focus();
            // The full query is the two stored parts joined, taken from the selected row.
            string sql = lista.CurrentRow.Cells["SQL_INSTR"].Value.ToString() +
                lista.CurrentRow.Cells["SQL2_INSTR"].Value.ToString();
            sql = getSQLConsAjust(sql);
            if (sql.Equals(""))
                return;
            utils.inicParada("Aguarde, montando a consulta...");
            btnOk.Enabled = false;
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            utils.finalParada();
            // Only the first result table is shown, titled with the selected query's title.
            frmCargo.exbRelFunc(ds.Tables[0], lista.CurrentRow.Cells["TITUL_INSTR"].Value.ToString());
            ds.Dispose();
            ds = null;
            btnOk.Enabled = true;
        }

        private void frmGerInstPerson_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each Shown creates a fresh period, so the next opening starts again from today.
            FPeriod = null;
        }
    }
}
