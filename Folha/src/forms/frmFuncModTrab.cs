/*
 * Works on one employee at a time, whose registration number comes from the constructor or is
 * typed into edtMatricula. Leaving that field looks up the employee into edtDescFunc and then
 * calls carrList, which fills the grid and enables the buttons. A non-empty edtDescFunc is the
 * shared signal that an employee was found. The insert, change and delete handlers build a
 * FuncModTrab record, either new or read from the grid's current row, open frmCadModTrab or delete
 * the record, and then call carrList again so the grid shows the stored data.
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
    /// Lists, adds, changes and deletes the work arrangement periods (FUNC_MODTRAB) of the employee whose registration number is in edtMatricula.
    /// </summary>
    public partial class frmFuncModTrab : frmDialogo
    {

        public frmFuncModTrab(string matricula)
        {
            InitializeComponent();
            // A null argument becomes an empty string, so the Trim calls in FormShown and
            // EdtMatriculaKeyDown always get a string.
            edtMatricula.Text = matricula == null ? "" : matricula.Trim();
        }

        private void carrList()
        {
            // The double negation is true when edtDescFunc is empty; the grid is then cleared and
            // all three buttons are disabled.
            if (!(!edtDescFunc.Text.Equals("")))
            {
                listReg.DataSource = null;
                btnNovo.Enabled = false;
                btnAlterar.Enabled = false;
                btnExcluir.Enabled = false;
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            // Rows are ordered by start date descending, so the latest period is first. The left
            // join keeps periods whose code has no MOD_TRABALHO row; those show an empty
            // DESCR_MODAL.
            DataTable tbl = utils.getTblParam("select FM.*, MT.DESCR_MODAL from FUNC_MODTRAB FM left join MOD_TRABALHO MT on FM.CODIG_MODAL = MT.CODIG_MODAL where FM.CODIG_VINCU = @p0 order by FM.INICI_MODAL desc", edtMatricula.Text);
            listReg.DataSource = tbl;
            // Only the columns below are shown; the others stay in the grid, hidden, because
            // utils.setVlrObj_DataGridView reads the whole row into the record.
            foreach (DataGridViewColumn col in listReg.Columns)
                col.Visible = false;
            listReg.Columns["CODIG_MODAL"].Visible = true;
            listReg.Columns["CODIG_MODAL"].HeaderText = "COD.";
            listReg.Columns["CODIG_MODAL"].Width = 55;
            listReg.Columns["DESCR_MODAL"].Visible = true;
            listReg.Columns["DESCR_MODAL"].HeaderText = "MODALIDADE";
            listReg.Columns["DESCR_MODAL"].Width = 220;
            listReg.Columns["INICI_MODAL"].Visible = true;
            listReg.Columns["INICI_MODAL"].HeaderText = "INÍCIO";
            listReg.Columns["INICI_MODAL"].Width = 80;
            listReg.Columns["INICI_MODAL"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listReg.Columns["FINAL_MODAL"].Visible = true;
            listReg.Columns["FINAL_MODAL"].HeaderText = "FINAL";
            listReg.Columns["FINAL_MODAL"].Width = 80;
            listReg.Columns["FINAL_MODAL"].DefaultCellStyle.Format = "dd/MM/yyyy";
            // Display order is set explicitly so the four visible columns appear in this order
            // wherever they fall among the FM.* columns.
            listReg.Columns["CODIG_MODAL"].DisplayIndex = 0;
            listReg.Columns["DESCR_MODAL"].DisplayIndex = 1;
            listReg.Columns["INICI_MODAL"].DisplayIndex = 2;
            listReg.Columns["FINAL_MODAL"].DisplayIndex = 3;

            // Change and delete need a current row; insert only needs the employee.
            btnAlterar.Enabled = tbl.Rows.Count > 0;
            btnExcluir.Enabled = btnAlterar.Enabled;
            btnNovo.Enabled = true;
            tbl = null;
            this.Cursor = Cursors.Default;
        }

        private FuncModTrab getRegAtual()
        {
            // setVlrObj_DataGridView takes the base type by ref, hence the SYRELINClassBD local
            // and the cast on return.
            SYRELINClassBD obj = new FuncModTrab();
            utils.setVlrObj_DataGridView(listReg, ref obj);
            return (FuncModTrab)obj;
        }

        private void BtnNovoClick(object sender, EventArgs e)
        {
            listReg.Focus();
            FuncModTrab obj = new FuncModTrab();
            // Only CODIG_VINCU is filled before the dialog opens, which ties the new period to the
            // employee shown.
            obj.fieldByName("CODIG_VINCU", false).Value = edtMatricula.Text;
            frmCadModTrab frm = new frmCadModTrab();
            frm.Objeto = obj;
            frm.TpAbert = ShowFormCad.tpInserir;
            // ShowDialog blocks until the dialog closes; the list is reloaded afterwards however
            // it was closed.
            frm.ShowDialog();
            frm.Dispose();
            obj = null;
            carrList();
        }

        private void BtnAlterarClick(object sender, EventArgs e)
        {
            listReg.Focus();
            // The start date is read as text before the reload rebuilds the grid, so posDGV can
            // put the current row back on the same period.
            string pos = listReg.CurrentRow.Cells["INICI_MODAL"].Value.ToString();
            FuncModTrab obj = getRegAtual();
            frmCadModTrab frm = new frmCadModTrab();
            frm.Objeto = obj;
            frm.TpAbert = ShowFormCad.tpAlterar;
            frm.ShowDialog();
            frm.Dispose();
            obj = null;
            carrList();
            utils.posDGV(listReg, "INICI_MODAL", pos);
        }

        private void BtnExcluirClick(object sender, EventArgs e)
        {
            listReg.Focus();
            // Button2 (No) is the default, so pressing Enter on the prompt does not delete.
            if (MessageBox.Show("Deseja mesmo excluir a Modalidade de trabalho?", "Folha", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                FuncModTrab obj = getRegAtual();
                // The list is reloaded whether excluir returns true or false.
                if (obj.excluir())
                {
                }
                obj = null;
                carrList();
            }
        }

        private void EdtMatriculaLeave(object sender, EventArgs e)
        {
            Funcao.saiCpoCod(new Servidor(), edtMatricula, edtDescFunc, 1, 3);
            // An empty description means the lookup found no employee, so nothing is listed.
            carrList();
        }

        private void BtnFuncClick(object sender, EventArgs e)
        {
            // The list is not reloaded here; it loads when focus leaves edtMatricula.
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
            // btnAlterar is enabled only when the table has rows, so a double-click on an empty
            // grid does nothing.
            if (btnAlterar.Enabled)
                BtnAlterarClick(null, null);
        }

        private void FormShown(object sender, EventArgs e)
        {
            // A registration number given by the caller loads the list without leaving the field.
            if (!edtMatricula.Text.Trim().Equals(""))
            {
                EdtMatriculaLeave(null, null);
                // The field is locked only when the lookup found the employee; an unknown number
                // leaves the field and the search button usable.
                edtMatricula.ReadOnly = !edtDescFunc.Text.Equals("");
                btnFunc.Enabled = !edtMatricula.ReadOnly;
            }
        }
    }
}
