/*
 * Manages one person's qualification records in a read-only grid filtered by the person key
 * FChavServ rather than by the registration number. The key comes either from the constructor,
 * where FormShown resolves it through Servidor.setVlrObjChave to fill both text boxes, or from
 * EdtMatriculaLeave after a number is typed. carrList queries QUALIFICACAO by that key and enables
 * the buttons. Every insert, change or delete reloads the list afterwards.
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
    /// Lists, adds, changes and deletes the courses and qualifications (QUALIFICACAO) of the person (SERVIDOR) found by the registration number in edtMatricula. A key given to the constructor fills the registration number of that person.
    /// </summary>
    public partial class frmFuncQualif : frmDialogo
    {
        /// <summary>
        /// Filters the list and is preset on new records; each lookup on leaving the field replaces
        /// it, so a key from the constructor lasts only until then.
        /// </summary>
        private int FChavServ = 0;

        public frmFuncQualif(int chavServ)
        {
            InitializeComponent();
            FChavServ = chavServ;
        }

        private void carrList()
        {
            // A zero or negative key clears the grid and disables the buttons; the text boxes are
            // not consulted here.
            if (!(FChavServ > 0))
            {
                listReg.DataSource = null;
                btnNovo.Enabled = false;
                btnAlterar.Enabled = false;
                btnExcluir.Enabled = false;
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            // Ordered by course start date, newest first.
            DataTable tbl = utils.getTblParam("select Q.* from QUALIFICACAO Q where Q.SERVI_CURSO = @p0 order by Q.INICI_CURSO desc", FChavServ);
            listReg.DataSource = tbl;
            // Only the columns below are shown; the others stay in the grid, hidden, because
            // utils.setVlrObj_DataGridView reads the whole row into the record.
            foreach (DataGridViewColumn col in listReg.Columns)
                col.Visible = false;
            listReg.Columns["DESCR_CURSO"].Visible = true;
            listReg.Columns["DESCR_CURSO"].HeaderText = "CURSO";
            listReg.Columns["DESCR_CURSO"].Width = 240;
            listReg.Columns["INSTI_CURSO"].Visible = true;
            listReg.Columns["INSTI_CURSO"].HeaderText = "INSTITUIÇÃO";
            listReg.Columns["INSTI_CURSO"].Width = 160;
            listReg.Columns["INICI_CURSO"].Visible = true;
            listReg.Columns["INICI_CURSO"].HeaderText = "INÍCIO";
            listReg.Columns["INICI_CURSO"].Width = 80;
            listReg.Columns["INICI_CURSO"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listReg.Columns["FINAL_CURSO"].Visible = true;
            listReg.Columns["FINAL_CURSO"].HeaderText = "FINAL";
            listReg.Columns["FINAL_CURSO"].Width = 80;
            listReg.Columns["FINAL_CURSO"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listReg.Columns["CGHOR_CURSO"].Visible = true;
            listReg.Columns["CGHOR_CURSO"].HeaderText = "C.H.";
            listReg.Columns["CGHOR_CURSO"].Width = 60;
            // Display positions are set explicitly so the grid order does not depend on the column
            // order of Q.*.
            listReg.Columns["DESCR_CURSO"].DisplayIndex = 0;
            listReg.Columns["INSTI_CURSO"].DisplayIndex = 1;
            listReg.Columns["INICI_CURSO"].DisplayIndex = 2;
            listReg.Columns["FINAL_CURSO"].DisplayIndex = 3;
            listReg.Columns["CGHOR_CURSO"].DisplayIndex = 4;

            // Change and delete need a current row; insert only needs the employee.
            btnAlterar.Enabled = tbl.Rows.Count > 0;
            btnExcluir.Enabled = btnAlterar.Enabled;
            btnNovo.Enabled = true;
            tbl = null;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// setVlrObj_DataGridView takes the base type by ref, hence the SYRELINClassBD variable and
        /// the cast back to Qualificacao.
        /// </summary>
        private Qualificacao getRegAtual()
        {
            SYRELINClassBD obj = new Qualificacao();
            utils.setVlrObj_DataGridView(listReg, ref obj);
            return (Qualificacao)obj;
        }

        private void BtnNovoClick(object sender, EventArgs e)
        {
            listReg.Focus();
            Qualificacao obj = new Qualificacao();
            // The person key is the only field preset on the new record.
            obj.ChavServi.Value = FChavServ;
            frmCadQualif frm = new frmCadQualif();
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
            // The current row's CHAVE_CURSO is read before carrList replaces the rows, so posDGV
            // can reselect the same record afterwards.
            string pos = listReg.CurrentRow.Cells["CHAVE_CURSO"].Value.ToString();
            Qualificacao obj = getRegAtual();
            frmCadQualif frm = new frmCadQualif();
            frm.Objeto = obj;
            frm.TpAbert = ShowFormCad.tpAlterar;
            frm.ShowDialog();
            frm.Dispose();
            obj = null;
            carrList();
            utils.posDGV(listReg, "CHAVE_CURSO", pos);
        }

        private void BtnExcluirClick(object sender, EventArgs e)
        {
            listReg.Focus();
            if (MessageBox.Show("Deseja mesmo excluir a Capacitação/Qualificação?", "Folha", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Qualificacao obj = getRegAtual();
                // Whatever excluir returns, the list is reloaded below.
                if (obj.excluir())
                {
                }
                obj = null;
                carrList();
            }
        }

        private void EdtMatriculaLeave(object sender, EventArgs e)
        {
            SYRELINClassBD serv = Funcao.saiCpoCod(new Servidor(), edtMatricula, edtDescFunc, 1, 3);
            // Reset before parsing so a failed lookup or parse leaves 0, which carrList treats as
            // no person.
            FChavServ = 0;
            // An empty description means the lookup found no employee, so nothing is listed.
            if (serv != null && !edtDescFunc.Text.Equals(""))
                int.TryParse(((Servidor)serv).Chave.Value.ToString(), out FChavServ);
            carrList();
        }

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
            if (btnAlterar.Enabled)
                BtnAlterarClick(null, null);
        }

        private void FormShown(object sender, EventArgs e)
        {
            // A person key given by the caller is turned into the registration number shown.
            if (FChavServ > 0)
            {
                Servidor serv = new Servidor();
                serv.Chave.Value = FChavServ;
                // The text boxes are filled only when setVlrObjChave returns true; carrList still
                // runs either way and lists by the key alone.
                if (serv.setVlrObjChave())
                {
                    edtMatricula.Text = serv.Matricula.Value.ToString();
                    edtDescFunc.Text = serv.Nome.Value.ToString();
                }
                serv = null;
                carrList();
            }
            else if (!edtMatricula.Text.Trim().Equals(""))
                EdtMatriculaLeave(null, null);
        }
    }
}
