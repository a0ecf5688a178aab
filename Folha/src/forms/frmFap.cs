/*
 * Lists the FAP records with their institution names in a grid and lets the user add, edit or
 * delete them through frmCadFap. atuLista runs the query, binds the grid and remembers the newest
 * start date in FUltcomp; lista_CellFormatting then paints every row with that date blue. Each
 * button handler builds a Fap object, opens the editor or deletes, and clears FUltcomp and calls
 * atuLista again when something changed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using comum;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    public partial class frmFap : frmDialogo
    {
        /// <summary>
        /// Latest INICI_FAP as text, taken from the first row of the last load; empty means no date
        /// is highlighted.
        /// </summary>
        private string FUltcomp = "";
        public frmFap()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The query sorts by INICI_FAP descending, so row 0 always carries the newest date.
        /// </summary>
        private void atuLista()
        {
            string comando = "select F.CODIG_INSTI, NOMES_INSTI, INICI_FAP, VALOR_FAP from FAP F join INSTITUICAO I on "
                             + "F.CODIG_INSTI = I.CODIG_INSTI order by F.INICI_FAP desc, F.VALOR_FAP";
            DataSet dados = infoBD.ObjConexao.getDataSet(comando, ref infoBD.Conn);

            // Columns are cleared before rebinding so a reload does not keep columns or settings
            // from the previous bind.
            lista.Columns.Clear();
            // On an empty result FUltcomp keeps its old value, which is why every caller resets it
            // first.
            if (dados.Tables[0].Rows.Count > 0)
                FUltcomp = dados.Tables[0].Rows[0]["INICI_FAP"].ToString();
            lista.DataSource = dados.Tables[0];
            // The column names here must match the select list, or the indexer lookups fail.
            lista.Columns["CODIG_INSTI"].Visible = false;
            lista.Columns["NOMES_INSTI"].HeaderText = "INSTITUICAO";
            lista.Columns["NOMES_INSTI"].Width = 250;
            lista.Columns["VALOR_FAP"].HeaderText = "VALOR";
            lista.Columns["VALOR_FAP"].Width = 80;
            lista.Columns["VALOR_FAP"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lista.Columns["INICI_FAP"].HeaderText = "DESDE";
            lista.Columns["INICI_FAP"].Width = 80;
            lista.Columns["INICI_FAP"].DefaultCellStyle.Format = "dd/MM/yyyy";
            lista.Columns["INICI_FAP"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dados = null;
        }

        private void frmFap_Shown(object sender, EventArgs e)
        {
            atuLista();
        }

        private void lista_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The raw cell value goes through the same ToString as in atuLista, so matching dates
            // compare equal whatever the display format.
            if (lista.Columns[e.ColumnIndex].Name.ToUpper() == "INICI_FAP"
                && e.Value != null)
                if (e.Value.ToString().Equals(FUltcomp))
                    lista.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
        }

        private void btnNovFap_Click(object sender, EventArgs e)
        {
            lista.Focus();
            // Busca instituição principal, caso seja única
            string cdInst = "";
            // Exactly one institution is used directly; with zero or several, the lookup dialog
            // below lets the user choose.
            DataSet dInst = infoBD.ObjConexao.getDataSet("select CODIG_INSTI from INSTITUICAO", ref infoBD.Conn);
            if (dInst.Tables[0].Rows.Count == 1)
                cdInst = dInst.Tables[0].Rows[0][0].ToString();
            dInst.Dispose();
            if (cdInst.Equals(""))
            {
                // Chama a consulta de instituições
                Instituicao insti = new Instituicao();
                insti.Consultar("");
                // If the user closes the lookup without choosing, cdInst stays empty and no editor
                // opens.
                if (!Funcao.chavNula(insti))
                    cdInst = ((SYRELINField)insti.Chave).Value.ToString();
                insti = null;
            }
            if (!cdInst.Equals(""))
            {
                Fap fap = new Fap();
                frmCadFap frmC = new frmCadFap(comum.Funcoes.StrToInt(cdInst));
                frmC.Objeto = fap;
                frmC.TpAbert = Tipos.ShowFormCad.tpInserir;
                frmC.ShowDialog();
                frmC.Dispose();
                // The list reloads only when the editor reports a change.
                if (frmC.HouvAlter)
                {
                    FUltcomp = "";
                    atuLista();
                }
                frmC = null;
                fap = null;
            }
        }

        private void btnAlterar_Click(object sender, EventArgs e)
        {
            lista.Focus();
            // With an empty grid there is nothing to edit, so the button acts like "Nova FAP".
            if (lista.Rows.Count == 0)
                btnNovFap_Click(null, null);
            else
            {
                Fap fap = new Fap();
                // The institution code and start date from the selected row form the key that
                // setVlrObjChave uses to load the record.
                fap.ChavInsti.Value = lista.CurrentRow.Cells["CODIG_INSTI"].Value.ToString();
                fap.Inicio.Value = lista.CurrentRow.Cells["INICI_FAP"].Value.ToString();
                if (fap.setVlrObjChave())
                {
                    frmCadFap frmC = new frmCadFap(comum.Funcoes.StrToInt(fap.ChavInsti.Value.ToString()));
                    frmC.Objeto = fap;
                    frmC.TpAbert = Tipos.ShowFormCad.tpAlterar;
                    frmC.ShowDialog();
                    frmC.Dispose();
                    if (frmC.HouvAlter)
                    {
                        FUltcomp = "";
                        atuLista();
                    }
                    frmC = null;
                }
                else
                    MessageBox.Show("Erro ao localizar o registro!!!");
                fap = null;
            }
        }

        private void btnExcFx_Click(object sender, EventArgs e)
        {
            lista.Focus();
            if (lista.CurrentRow == null)
                return;
            // Button2 makes "No" the default answer, so pressing Enter does not delete.
            if (MessageBox.Show("Deseja mesmo excluir a FAP selecionada?", "Exemplo Sistemas",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                   MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Fap fap = new Fap();
                fap.ChavInsti.Value = lista.CurrentRow.Cells["CODIG_INSTI"].Value.ToString();
                fap.Inicio.Value = lista.CurrentRow.Cells["INICI_FAP"].Value.ToString();
                if (fap.setVlrObjChave())
                {
                    // The grid is reloaded right after the delete so the removed row disappears
                    // and the highlight is recomputed.
                    fap.excluir();
                    FUltcomp = "";
                    atuLista();
                }
                else
                    MessageBox.Show("Erro ao localizar o registro!!!");
                fap = null;
            }
        }

    }
}
