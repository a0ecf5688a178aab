/*
 * Keeps a bond's vacation records in FERIAS and lets the user pick a period or set its enjoyment
 * dates. Each time the form is shown or a period is saved, carrLista calls addFerIndiv to insert
 * any missing yearly periods, then reloads the grid from the database. FVinc and FCompet are fixed
 * at construction. The grid's current row carries the choice back to the caller and is the row
 * btnAddGozo edits.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Vacation periods of one bond (FERIAS): the acquisition periods are completed first
    /// (addFerIndiv), then listed, newest first. Ok chooses the current period (listFerServ,
    /// column AQUIS_INICI); btnAddGozo, shown by the callers that keep the history, records the
    /// enjoyment period of the current one.
    /// </summary>
    public partial class frmListFerInd : frmDialogo
    {
        private ServiVincul FVinc;
        private string FCompet;

        public frmListFerInd(ServiVincul vinc, string compet)
        {
            InitializeComponent();
            FVinc = vinc;
            // A null competence becomes an empty string, so the parse in carrLista fails and no
            // row is preselected.
            FCompet = compet ?? "";
        }

        /// <summary>
        /// Inserts the missing yearly acquisition periods of the bond (from the start of the
        /// acquisition, or the admission, while the period begins before today and before the
        /// dismissal). sql receives the select of the bond's periods (parameter @p0 = bond).
        /// </summary>
        public static void addFerIndiv(ServiVincul vinc, ref string sql)
        {
            // sql is set before any early return, so the caller always receives the select, even
            // when no period is created.
            sql = "select * from FERIAS where CODIG_VINCU = @p0 order by AQUIS_INICI";
            // An empty start of acquisition falls back to the admission date, and that date is the
            // anchor for every yearly period.
            string ini = vinc.PerAquis.Value.ToString().Equals("") ? vinc.Admissao.Value.ToString() : vinc.PerAquis.Value.ToString();
            DateTime dIni;
            if (!DateTime.TryParse(ini, out dIni) || dIni == DateTime.MinValue) return;
            DateTime limite = DateTime.Now.Date;
            DateTime dDem;
            // A dismissal counts only if it parses and falls before today; it then replaces today
            // as the last allowed period start.
            if (DateTime.TryParse(vinc.Demissao.Value.ToString(), out dDem) && dDem > DateTime.MinValue && dDem < limite)
                limite = dDem;
            DataTable tbl = utils.getTblParam("select AQUIS_INICI from FERIAS where CODIG_VINCU = @p0", vinc.CodVincul.Value.ToString());
            // Example: a start of 10/02/2020 and a limit of 05/01/2023 give periods starting
            // 10/02/2020, 10/02/2021 and 10/02/2022, each ending the day before its anniversary,
            // such as 09/02/2021.
            for (DateTime d = dIni; d <= limite; d = d.AddYears(1))
            {
                // Existing periods are matched by start date only, so calling this again inserts
                // nothing new and creates no duplicates.
                bool existe = false;
                foreach (DataRow dr in tbl.Rows)
                {
                    DateTime dEx;
                    if (DateTime.TryParse(dr["AQUIS_INICI"].ToString(), out dEx) && dEx.Date == d.Date)
                    {
                        existe = true;
                        break;
                    }
                }
                if (existe) continue;
                Ferias fer = new Ferias();
                fer.CodVincu.Value = vinc.CodVincul.Value.ToString();
                fer.AquiInic.Value = d.ToString("dd/MM/yyyy");
                fer.AquiFinal.Value = d.AddYears(1).AddDays(-1).ToString("dd/MM/yyyy");
                fer.Ativo.Value = "1";
                fer.inserir();
            }
            tbl.Dispose();
        }

        private void carrLista()
        {
            string sql = "";
            // Completing the periods before the select makes newly created ones appear in the
            // grid.
            addFerIndiv(FVinc, ref sql);
            DataTable tbl = utils.getTblParam("select AQUIS_INICI, AQUIS_FINAL, GOZO_INICI, GOZO_FINAL, PERIO_ATIVO, CODIG_RESUM, OBSER_FERIA " +
                "from FERIAS where CODIG_VINCU = @p0 order by AQUIS_INICI desc", FVinc.CodVincul.Value.ToString());
            listFerServ.DataSource = tbl;
            // If the query returns no AQUIS_INICI column, the captions and formats are skipped.
            if (listFerServ.Columns.Contains("AQUIS_INICI"))
            {
                string[] cols = { "AQUIS_INICI", "AQUIS_FINAL", "GOZO_INICI", "GOZO_FINAL" };
                string[] tits = { "Aquisitivo - início", "Aquisitivo - fim", "Gozo - início", "Gozo - fim" };
                for (int i = 0; i < cols.Length; i++)
                {
                    listFerServ.Columns[cols[i]].HeaderText = tits[i];
                    listFerServ.Columns[cols[i]].DefaultCellStyle.Format = "dd/MM/yyyy";
                }
                listFerServ.Columns["PERIO_ATIVO"].HeaderText = "Baixado (2)";
                listFerServ.Columns["CODIG_RESUM"].HeaderText = "Pago na folha (resumo)";
                listFerServ.Columns["OBSER_FERIA"].HeaderText = "Observação";
                listFerServ.Columns["OBSER_FERIA"].Width = 220;
            }
            // Positions on the latest period already complete in the competence.
            DateTime fimCpt;
            // Example with a day-first date culture: a competence of "03/2024" parses as
            // 01/03/2024, and the next line moves it to 31/03/2024. Rows are newest first, so the
            // first period ending on or before that date is chosen.
            if (DateTime.TryParse("01/" + FCompet, out fimCpt))
            {
                fimCpt = fimCpt.AddMonths(1).AddDays(-1);
                foreach (DataGridViewRow r in listFerServ.Rows)
                {
                    DateTime dFim;
                    if (DateTime.TryParse(r.Cells["AQUIS_FINAL"].Value.ToString(), out dFim) && dFim <= fimCpt)
                    {
                        listFerServ.CurrentCell = r.Cells["AQUIS_INICI"];
                        break;
                    }
                }
            }
            // With no rows, both actions are disabled so nothing can be chosen or edited.
            btnOk.Enabled = listFerServ.Rows.Count > 0;
            btnAddGozo.Enabled = listFerServ.Rows.Count > 0;
        }

        private void frmListFerInd_Shown(object sender, EventArgs e)
        {
            if (this.Text.Equals("")) this.Text = "Férias - matrícula " + FVinc.CodVincul.Value.ToString();
            carrLista();
        }

        private void btnAddGozo_Click(object sender, EventArgs e)
        {
            if (listFerServ.CurrentRow == null) return;
            Ferias fer = new Ferias();
            fer.CodVincu.Value = FVinc.CodVincul.Value.ToString();
            fer.AquiInic.Value = Convert.ToDateTime(listFerServ.CurrentRow.Cells["AQUIS_INICI"].Value).ToString("dd/MM/yyyy");
            // If the record for this bond and start date is not found, the method stops without
            // showing the dialog.
            if (!fer.setVlrObjChave()) return;
            frmPeriodo frm = new frmPeriodo();
            frm.Text = "Período de gozo";
            frm.lblInform.Text = "Gozo das férias do período aquisitivo " + fer.AquiInic.Value.ToString();
            DateTime d1, d2;
            // Dates that are already recorded prefill the dialog, and dates equal to
            // DateTime.MinValue count as not yet set.
            if (DateTime.TryParse(fer.GozoInic.Value.ToString(), out d1) && d1 > DateTime.MinValue) frm.edtData1.Text = d1.ToString("dd/MM/yyyy");
            if (DateTime.TryParse(fer.GozoFinal.Value.ToString(), out d2) && d2 > DateTime.MinValue) frm.edtData2.Text = d2.ToString("dd/MM/yyyy");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                fer.GozoInic.Value = DateTime.Parse(frm.edtData1.Text).ToString("dd/MM/yyyy");
                fer.GozoFinal.Value = DateTime.Parse(frm.edtData2.Text).ToString("dd/MM/yyyy");
                // The grid is reloaded only when authorization and the update both succeed. A
                // refused or failed save leaves the grid unchanged.
                if (frmLogin.Autoriza(fer, 3) && fer.alterar())
                    carrLista();
            }
            frm.Dispose();
        }

        private void listFerServ_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header, so clicking it does not close the dialog. The
            // double-click is also ignored while Ok is hidden.
            if (e.RowIndex >= 0 && btnOk.Visible) this.DialogResult = DialogResult.OK;
        }
    }
}
