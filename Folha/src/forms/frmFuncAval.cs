/*
 * Shows the evaluations of one employee in a read-only grid, opens frmCadAval to insert or change
 * one, and deletes the selected one after a confirmation. The employee comes from the constructor
 * or from edtMatricula. Leaving that field runs Funcao.saiCpoCod, which fills edtDescFunc, and
 * carrList takes a non-empty description to mean that an employee was found. Every action that can
 * change the data ends by calling carrList, which reloads the grid and decides again which of the
 * three buttons are enabled.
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
    /// Lists, adds, changes and deletes the performance evaluations (AVALIACAO) of the employee whose registration number is in edtMatricula.
    /// </summary>
    public partial class frmFuncAval : frmDialogo
    {

        /// <summary>
        /// A null registration becomes an empty string and any other value is trimmed. The value is
        /// only put in the field here; FormShown later uses it to load the list.
        /// </summary>
        public frmFuncAval(string matricula)
        {
            InitializeComponent();
            edtMatricula.Text = matricula == null ? "" : matricula.Trim();
        }

        private void carrList()
        {
            // With no employee description the grid is cleared and all three buttons are disabled,
            // so no action can run without a found employee.
            if (!(!edtDescFunc.Text.Equals("")))
            {
                listReg.DataSource = null;
                btnNovo.Enabled = false;
                btnAlterar.Enabled = false;
                btnExcluir.Enabled = false;
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            DataTable tbl = utils.getTblParam("select AV.*, TA.DESCR_TPAVA from AVALIACAO AV left join TIPO_AVALIACAO TA on AV.TIPO_AVALI = TA.CODIG_TPAVA where AV.CODIG_VINCU = @p0 order by AV.DATA_AVALI desc", edtMatricula.Text);
            listReg.DataSource = tbl;
            // Only the columns below are shown; the others stay in the grid, hidden, because
            // utils.setVlrObj_DataGridView reads the whole row into the record.
            foreach (DataGridViewColumn col in listReg.Columns)
                col.Visible = false;
            listReg.Columns["DATA_AVALI"].Visible = true;
            listReg.Columns["DATA_AVALI"].HeaderText = "DATA";
            listReg.Columns["DATA_AVALI"].Width = 80;
            listReg.Columns["DATA_AVALI"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listReg.Columns["DESCR_TPAVA"].Visible = true;
            listReg.Columns["DESCR_TPAVA"].HeaderText = "TIPO DE AVALIAÇÃO";
            listReg.Columns["DESCR_TPAVA"].Width = 220;
            listReg.Columns["DTINI_AVALI"].Visible = true;
            listReg.Columns["DTINI_AVALI"].HeaderText = "INÍCIO";
            listReg.Columns["DTINI_AVALI"].Width = 80;
            listReg.Columns["DTINI_AVALI"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listReg.Columns["DTFIM_AVALI"].Visible = true;
            listReg.Columns["DTFIM_AVALI"].HeaderText = "FINAL";
            listReg.Columns["DTFIM_AVALI"].Width = 80;
            listReg.Columns["DTFIM_AVALI"].DefaultCellStyle.Format = "dd/MM/yyyy";
            // Display order is set explicitly because the select returns every AV column before
            // DESCR_TPAVA, which would otherwise show last.
            listReg.Columns["DATA_AVALI"].DisplayIndex = 0;
            listReg.Columns["DESCR_TPAVA"].DisplayIndex = 1;
            listReg.Columns["DTINI_AVALI"].DisplayIndex = 2;
            listReg.Columns["DTFIM_AVALI"].DisplayIndex = 3;

            // Change and delete need a current row; insert only needs the employee.
            btnAlterar.Enabled = tbl.Rows.Count > 0;
            btnExcluir.Enabled = btnAlterar.Enabled;
            btnNovo.Enabled = true;
            tbl = null;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The record is declared as SYRELINClassBD because a ref argument must match the parameter
        /// type exactly. After utils.setVlrObj_DataGridView has filled it from the current row, it
        /// is cast back to Avaliacao.
        /// </summary>
        private Avaliacao getRegAtual()
        {
            SYRELINClassBD obj = new Avaliacao();
            utils.setVlrObj_DataGridView(listReg, ref obj);
            return (Avaliacao)obj;
        }

        /// <summary>
        /// The new record carries only the employee key. frmCadAval runs modally in insert mode and
        /// is disposed before the reload, so a saved evaluation shows up in the list.
        /// </summary>
        private void BtnNovoClick(object sender, EventArgs e)
        {
            listReg.Focus();
            Avaliacao obj = new Avaliacao();
            obj.CodVinc.Value = edtMatricula.Text;
            frmCadAval frm = new frmCadAval();
            frm.Objeto = obj;
            frm.TpAbert = ShowFormCad.tpInserir;
            frm.ShowDialog();
            frm.Dispose();
            obj = null;
            carrList();
        }

        private void BtnAlterarClick(object sender, EventArgs e)
        {
            listReg.Focus();
            // The key is read before the dialog because carrList replaces the data source and the
            // current row. utils.posDGV uses this key to select the edited evaluation again after
            // the reload.
            string pos = listReg.CurrentRow.Cells["CODIG_AVALI"].Value.ToString();
            Avaliacao obj = getRegAtual();
            frmCadAval frm = new frmCadAval();
            frm.Objeto = obj;
            frm.TpAbert = ShowFormCad.tpAlterar;
            frm.ShowDialog();
            frm.Dispose();
            obj = null;
            carrList();
            utils.posDGV(listReg, "CODIG_AVALI", pos);
        }

        private void BtnExcluirClick(object sender, EventArgs e)
        {
            listReg.Focus();
            // Button2 is the default, so pressing Enter answers No. The list is reloaded whatever
            // excluir returns.
            if (MessageBox.Show("Deseja mesmo excluir a Avaliação?", "Folha", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Avaliacao obj = getRegAtual();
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

        /// <summary>
        /// Uses the same Servidor lookup, fields and indexes 1 and 3 as the Leave handler, so a
        /// choice made here fills the same two boxes.
        /// </summary>
        private void BtnFuncClick(object sender, EventArgs e)
        {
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
            // Follows the change button, which is enabled only when the grid has rows, so a double
            // click on an empty grid does nothing.
            if (btnAlterar.Enabled)
                BtnAlterarClick(null, null);
        }

        private void FormShown(object sender, EventArgs e)
        {
            // A registration number given by the caller loads the list without leaving the field.
            if (!edtMatricula.Text.Trim().Equals(""))
            {
                EdtMatriculaLeave(null, null);
                // The field is locked and the search button disabled only when the lookup found
                // the employee, so that employee cannot be swapped. An unknown number leaves both
                // usable so another employee can be chosen.
                edtMatricula.ReadOnly = !edtDescFunc.Text.Equals("");
                btnFunc.Enabled = !edtMatricula.ReadOnly;
            }
        }
    }
}
