/*
 * Manages one employee's penalty records through a read-only grid. Leaving edtMatricula looks the
 * number up as a Servidor, which sets FChavServ and fills edtDescFunc. carrList then lists
 * FUNC_PENAL rows for that number, joined to PENALIDADE for the description. The insert, change
 * and delete buttons each act on one record and then call carrList again, so the grid is rebuilt
 * after every edit. EdtMatriculaLeave must run before any button is enabled, because carrList is
 * what enables them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using static Componentes.SYRELIN.Bases.Tipos;

namespace Folha.forms
{
    /// <summary>
    /// Lists, adds, changes and deletes the penalties (FUNC_PENAL) of the employee whose registration number is in edtMatricula. chavFol is handed to frmCadPenal, which keeps the matching leave of absence in the payroll.
    /// </summary>
    public partial class frmFuncPenal : frmDialogo
    {
        /// <summary>
        /// Payroll key set only in the constructor and passed unchanged to every frmCadPenal and to
        /// addRemPenalAfast.
        /// </summary>
        private int FChavFol = 0;
        /// <summary>
        /// Person key from the last lookup; it is reset to 0 on each lookup and stays 0 when the
        /// lookup or the parse fails, and that 0 is then what frmCadPenal and addRemPenalAfast
        /// receive.
        /// </summary>
        private int FChavServ = 0;

        public frmFuncPenal(string matricula, int chavFol)
        {
            InitializeComponent();
            // A null registration number becomes empty, so FormShown loads nothing and leaves the
            // field editable.
            edtMatricula.Text = matricula == null ? "" : matricula.Trim();
            FChavFol = chavFol;
        }

        private void carrList()
        {
            // The guard tests edtDescFunc rather than edtMatricula, so a number typed but not
            // resolved clears the grid and disables all three buttons.
            if (!(!edtDescFunc.Text.Equals("")))
            {
                listReg.DataSource = null;
                btnNovo.Enabled = false;
                btnAlterar.Enabled = false;
                btnExcluir.Enabled = false;
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            // The left join keeps penalties whose code has no PENALIDADE row, with an empty
            // DESCR_PENAL; newest penalty date comes first.
            DataTable tbl = utils.getTblParam("select FP.*, P.DESCR_PENAL from FUNC_PENAL FP left join PENALIDADE P on FP.CODIG_PENAL = P.CODIG_PENAL where FP.CODIG_VINCU = @p0 order by FP.DATA_PENAL desc", edtMatricula.Text);
            listReg.DataSource = tbl;
            // Only the columns below are shown; the others stay in the grid, hidden, because
            // utils.setVlrObj_DataGridView reads the whole row into the record.
            foreach (DataGridViewColumn col in listReg.Columns)
                col.Visible = false;
            listReg.Columns["DATA_PENAL"].Visible = true;
            listReg.Columns["DATA_PENAL"].HeaderText = "DATA";
            listReg.Columns["DATA_PENAL"].Width = 80;
            listReg.Columns["DATA_PENAL"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listReg.Columns["CODIG_PENAL"].Visible = true;
            listReg.Columns["CODIG_PENAL"].HeaderText = "COD.";
            listReg.Columns["CODIG_PENAL"].Width = 55;
            listReg.Columns["DESCR_PENAL"].Visible = true;
            listReg.Columns["DESCR_PENAL"].HeaderText = "PENALIDADE";
            listReg.Columns["DESCR_PENAL"].Width = 220;
            listReg.Columns["BLOQU_INICI"].Visible = true;
            listReg.Columns["BLOQU_INICI"].HeaderText = "BLOQ. INÍCIO";
            listReg.Columns["BLOQU_INICI"].Width = 90;
            listReg.Columns["BLOQU_INICI"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listReg.Columns["BLOQU_FINAL"].Visible = true;
            listReg.Columns["BLOQU_FINAL"].HeaderText = "BLOQ. FINAL";
            listReg.Columns["BLOQU_FINAL"].Width = 90;
            listReg.Columns["BLOQU_FINAL"].DefaultCellStyle.Format = "dd/MM/yyyy";
            // Display positions are set explicitly because DESCR_PENAL, selected after FP.*, would
            // otherwise sit after all the penalty columns.
            listReg.Columns["DATA_PENAL"].DisplayIndex = 0;
            listReg.Columns["CODIG_PENAL"].DisplayIndex = 1;
            listReg.Columns["DESCR_PENAL"].DisplayIndex = 2;
            listReg.Columns["BLOQU_INICI"].DisplayIndex = 3;
            listReg.Columns["BLOQU_FINAL"].DisplayIndex = 4;

            // Change and delete need a current row; insert only needs the employee.
            btnAlterar.Enabled = tbl.Rows.Count > 0;
            btnExcluir.Enabled = btnAlterar.Enabled;
            btnNovo.Enabled = true;
            tbl = null;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// setVlrObj_DataGridView takes the base type by ref, hence the SYRELINClassBD variable and
        /// the cast back to FuncPenal.
        /// </summary>
        private FuncPenal getRegAtual()
        {
            SYRELINClassBD obj = new FuncPenal();
            utils.setVlrObj_DataGridView(listReg, ref obj);
            return (FuncPenal)obj;
        }

        private void BtnNovoClick(object sender, EventArgs e)
        {
            listReg.Focus();
            FuncPenal obj = new FuncPenal();
            // The registration number (CodVinc) is the only field preset on the new record.
            obj.CodVinc.Value = edtMatricula.Text;
            frmCadPenal frm = new frmCadPenal(FChavServ, FChavFol);
            frm.Objeto = obj;
            frm.TpAbert = ShowFormCad.tpInserir;
            // Modal, so the list is reloaded only after the dialog closes, whatever its result.
            frm.ShowDialog();
            frm.Dispose();
            obj = null;
            carrList();
        }

        private void BtnAlterarClick(object sender, EventArgs e)
        {
            listReg.Focus();
            // The current row's penalty date is read before carrList rebuilds the grid, so posDGV
            // can put the cursor back on the matching row; CurrentRow exists because the button is
            // enabled only when rows were loaded.
            string pos = listReg.CurrentRow.Cells["DATA_PENAL"].Value.ToString();
            FuncPenal obj = getRegAtual();
            frmCadPenal frm = new frmCadPenal(FChavServ, FChavFol);
            frm.Objeto = obj;
            frm.TpAbert = ShowFormCad.tpAlterar;
            frm.ShowDialog();
            frm.Dispose();
            obj = null;
            carrList();
            utils.posDGV(listReg, "DATA_PENAL", pos);
        }

        private void BtnExcluirClick(object sender, EventArgs e)
        {
            listReg.Focus();
            if (MessageBox.Show("Deseja mesmo excluir a Penalidade?", "Folha", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                FuncPenal obj = getRegAtual();
                // The related leave is touched only when the delete itself returned true.
                if (obj.excluir())
                {
                // The leave of absence blocked by the penalty goes with it.
                if (!Funcao.soNumero(obj.BloqInici.Value.ToString()).Equals(""))
                    FuncPenal.addRemPenalAfast(obj, FChavServ, true, FChavFol);
                }
                obj = null;
                carrList();
            }
        }

        private void EdtMatriculaLeave(object sender, EventArgs e)
        {
            SYRELINClassBD serv = Funcao.saiCpoCod(new Servidor(), edtMatricula, edtDescFunc, 1, 3);
            // Cleared before parsing so a failed lookup never keeps the previous employee's key.
            FChavServ = 0;
            if (serv != null && !edtDescFunc.Text.Equals(""))
                int.TryParse(((Servidor)serv).Chave.Value.ToString(), out FChavServ);
            // An empty description means the lookup found no employee, so nothing is listed.
            carrList();
        }

        private void BtnFuncClick(object sender, EventArgs e)
        {
            // Does not call carrList itself; the list follows the next EdtMatriculaLeave.
            Funcao.clicBtnCons(new Servidor(), edtMatricula, edtDescFunc, 1, 3);
        }

        private void EdtMatriculaKeyDown(object sender, KeyEventArgs e)
        {
            // Enter on an empty field opens the search instead of validating an empty number.
            if (e.KeyCode == Keys.Enter && edtMatricula.Text.Trim().Equals(""))
                BtnFuncClick(null, null);
        }

        private void ListRegDoubleClick(object sender, EventArgs e)
        {
            // The enabled state of btnAlterar doubles as the check that a current row exists.
            if (btnAlterar.Enabled)
                BtnAlterarClick(null, null);
        }

        private void FormShown(object sender, EventArgs e)
        {
            // A registration number given by the caller loads the list without leaving the field.
            if (!edtMatricula.Text.Trim().Equals(""))
            {
                EdtMatriculaLeave(null, null);
                // The field is locked only when the lookup found the employee, so a wrong number
                // from the caller can still be corrected, and the search button follows the same
                // state.
                edtMatricula.ReadOnly = !edtDescFunc.Text.Equals("");
                btnFunc.Enabled = !edtMatricula.ReadOnly;
            }
        }
    }
}
