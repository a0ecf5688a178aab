/*
 * Lists health monitoring records from MONIT_SAUDE, either for one bond (filtered by CODIG_VINCU
 * through @p0) or for all bonds joined to the servant's name. The constructor picks the query and
 * the selection mode, and only after InitializeComponent can it relabel and move btnRetificar,
 * which is btnOk under another name. New rows take their bond from the fixed matricula or from
 * pedeMatricula. The exams button opens frmCadExMonSaude for the current saved row and is hidden
 * in selection mode once the form is shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Health monitoring records (ASO, MONIT_SAUDE; eSocial S-2220) of one bond or of all. tipo "1": upkeep (grid, exams of the ASO in frmCadExMonSaude); tipo "2": choose a record of the bond for the eSocial routines, confirmed with btnRetificar.
    /// </summary>
    public partial class frmListMonitSaude : frmListCadObj
    {
        private string FMatricula;

        public frmListMonitSaude(string tipo, string matricula)
        {
            // A null matricula becomes empty, so the Trim calls below never meet null; empty or
            // blank means all bonds.
            FMatricula = (matricula) ?? "";
            FModelo = new MonSaudeTrab();
            // Any tipo other than "2", including "1", leaves the form in upkeep mode.
            EhSelecao = (tipo == "2");
            this.Text = "Monitoramento da saúde do trabalhador (ASO)";
            if (FMatricula.Trim().Equals(""))
                FSql = "select M.*, S.NOMES_SERVI from MONIT_SAUDE M join SERVI_VINCU SV on M.CODIG_VINCU = SV.CODIG_VINCU " +
                       "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI order by S.NOMES_SERVI, M.DATA_ASO";
            else
            {
                // Here no name join is made; the title carries the matricula instead.
                FSql = "select M.* from MONIT_SAUDE M where M.CODIG_VINCU = @p0 order by M.DATA_ASO";
                FParams = new object[] { FMatricula };
                this.Text += " - matrícula " + FMatricula;
            }
            InitializeComponent();
            btnRetificar.Text = "Marcar selecionado para retificação";
            btnRetificar.Width = 240;
            // The button ends 4 pixels left of btnFechar: with btnFechar.Left 500, Left becomes
            // 256 and the 240 wide button ends at 496.
            btnRetificar.Left = btnFechar.Left - 244;
        }

        protected override bool valPadrNovo(DataRow row)
        {
            // A blank matricula asks the user for one; an empty answer returns false and the new
            // row gets no CODIG_VINCU.
            string matr = FMatricula.Trim().Equals("") ? pedeMatricula() : FMatricula;
            if (matr.Equals("")) return false;
            row["CODIG_VINCU"] = matr;
            return true;
        }

        protected override void ajustColunas()
        {
            lista.Columns["CODIG_MONSA"].Visible = false;
            // The Contains checks are needed because the columns differ between the two queries;
            // NOMES_SERVI comes only from the all-bonds one.
            if (lista.Columns.Contains("CODIG_SERVI")) lista.Columns["CODIG_SERVI"].Visible = false;
            if (lista.Columns.Contains("NOMES_SERVI")) lista.Columns["NOMES_SERVI"].HeaderText = "Nome";
        }

        /// <summary>The button that confirms the chosen record (tipo "2").</summary>
        public Button btnRetificar { get { return btnOk; } }

        protected override void frmListCadObj_Shown(object sender, EventArgs e)
        {
            base.frmListCadObj_Shown(sender, e);
            // Runs after the base Shown handler, so selection mode hides the exams button.
            btnExames.Visible = !EhSelecao;
        }

        private void btnExames_Click(object sender, EventArgs e)
        {
            if (lista.CurrentRow == null || lista.CurrentRow.DataBoundItem == null) return;
            DataRow row = ((DataRowView)lista.CurrentRow.DataBoundItem).Row;
            // A row still in the Added state is refused with a message; the monitoring must be
            // saved before its exams.
            if (row.RowState == DataRowState.Added)
            {
                MessageBox.Show("Salve o monitoramento antes de informar os exames!!!");
                return;
            }
            MonSaudeTrab mon = new MonSaudeTrab();
            // Current values of the grid row fill a fresh MonSaudeTrab; if setVlrObjChave returns
            // false nothing opens.
            copiaValores(mon, row, DataRowVersion.Current);
            if (!mon.setVlrObjChave()) return;
            frmCadExMonSaude frm = new frmCadExMonSaude(mon);
            // The exam form always opens to insert a new ExameMonSa under this monitoring, and is
            // disposed once the modal dialog closes.
            frm.Objeto = new ExameMonSa();
            frm.TpAbert = Tipos.ShowFormCad.tpInserir;
            frm.ShowDialog();
            frm.Dispose();
        }
    }
}
