/*
 * Shows the rows of the caller's query in a grid with an added check column and, on confirmation,
 * moves each checked summary into payroll FCodFolha by rewriting its CODIG_FOLHA. The caller
 * learns of a completed move through DialogResult.OK.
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
    /// Lists the employee summaries (RESUMO_FOLHA) of other open payrolls of the same month and
    /// type and moves the checked ones into this payroll.
    /// </summary>
    public partial class frmExbFuncAssocFol : frmDialogo
    {
        private int FCodFolha;

        public frmExbFuncAssocFol(string sql, int codFolha)
        {
            InitializeComponent();
            FCodFolha = codFolha;
            // btnOk_Click reads CODIG_RESUM from each row, so the caller's query must return that
            // column even though it is hidden below.
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            DataTable tbl = ds.Tables[0];
            // OPC is set to false in every row so the check cells start with real bool values; it
            // is the only editable column and is shown first.
            tbl.Columns.Add("OPC", typeof(bool));
            foreach (DataRow dr in tbl.Rows)
                dr["OPC"] = false;
            listFunc.DataSource = tbl;
            listFunc.Columns["OPC"].HeaderText = "";
            listFunc.Columns["OPC"].Width = 30;
            listFunc.Columns["OPC"].DisplayIndex = 0;
            foreach (DataGridViewColumn c in listFunc.Columns)
                c.ReadOnly = !c.Name.Equals("OPC");
            if (listFunc.Columns.Contains("CODIG_RESUM")) listFunc.Columns["CODIG_RESUM"].Visible = false;
            if (listFunc.Columns.Contains("NOMES_SERVI")) listFunc.Columns["NOMES_SERVI"].Width = 260;
            lblQtde.Text = "Registros: " + tbl.Rows.Count.ToString();
        }

        private void chBxTodos_Click(object sender, EventArgs e)
        {
            // Commits any pending cell edit before the values are overwritten.
            listFunc.EndEdit();
            foreach (DataGridViewRow lin in listFunc.Rows)
                lin.Cells["OPC"].Value = chBxTodos.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a checkbox clicked just before the button so it is counted; a cell that is
            // not a bool counts as unchecked.
            listFunc.EndEdit();
            int qtd = 0;
            foreach (DataGridViewRow lin in listFunc.Rows)
                if (lin.Cells["OPC"].Value is bool && (bool)lin.Cells["OPC"].Value)
                    qtd++;
            if (qtd == 0)
            {
                Funcao.msgErroSimpl("Nenhum servidor marcado!");
                return;
            }
            // The second button, No, is the default, so pressing Enter cancels.
            if (MessageBox.Show("Confirma a transferência de " + qtd.ToString() + " servidor(es) para esta folha?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            utils.inicParada("Aguarde, associando os servidores...");
            foreach (DataGridViewRow lin in listFunc.Rows)
            {
                // Called for every grid row, checked or not, with its result unused.
                utils.cancParada(qtd, false);
                if (lin.Cells["OPC"].Value is bool && (bool)lin.Cells["OPC"].Value)
                {
                    try
                    {
                        // A CODIG_RESUM that does not parse becomes 0.
                        utils.execParam("update RESUMO_FOLHA set CODIG_FOLHA = @p0 where CODIG_RESUM = @p1", FCodFolha,
                                        Funcoes.StrToIntDef(lin.Cells["CODIG_RESUM"].Value.ToString(), 0));
                    }
                    catch
                    {
                        // As before, a summary that fails to move does not stop the others.
                    }
                }
            }
            utils.finalParada();
            // OK is returned even when some updates failed in the catch above.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
