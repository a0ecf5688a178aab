/*
 * Lists and edits the minimum wage values in SAL_MINIMO. atuLista reads the whole table through
 * the shared infoBD connection when the form is shown and after each successful save or deletion.
 * Inclusion first asks SalMinimo whether the typed start date already has a row. It then either
 * changes that row or inserts a new one, checking authorization with the code that matches.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Table of the minimum wage (SAL_MINIMO): one value from each start date, read by
    /// SalMinimo.getSalMinino. The start date is the key; including a date that exists replaces
    /// its value.
    /// </summary>
    public partial class frmSalMin : frmDialogo
    {
        public frmSalMin()
        {
            InitializeComponent();
        }

        private void atuLista()
        {
            DataSet ds = infoBD.ObjConexao.getDataSet("select INICI_SALMI, VALOR_SALMI from SAL_MINIMO order by INICI_SALMI desc", ref infoBD.Conn);
            // When no table comes back, the grid keeps what it showed before.
            if (ds.Tables.Count > 0)
            {
                lista.DataSource = ds.Tables[0];
                lista.Columns["INICI_SALMI"].HeaderText = "DESDE";
                lista.Columns["INICI_SALMI"].DefaultCellStyle.Format = "dd/MM/yyyy";
                lista.Columns["VALOR_SALMI"].HeaderText = "VALOR";
                lista.Columns["VALOR_SALMI"].DefaultCellStyle.Format = "n";
                lista.Columns["VALOR_SALMI"].Width = 120;
            }
            btnExcluir.Enabled = lista.Rows.Count > 0;
        }

        private void frmSalMin_Shown(object sender, EventArgs e)
        {
            atuLista();
        }

        private void btnIncluir_Click(object sender, EventArgs e)
        {
            DateTime dIni;
            double vlr;
            if (!DateTime.TryParse(edtInicio.Text, out dIni))
            {
                MessageBox.Show("Data inicial inválida!!!");
                edtInicio.Focus();
                return;
            }
            // Unreadable, zero or negative values such as 'abc' or '0' stop here.
            if (!double.TryParse(edtValor.Text, out vlr) || vlr <= 0)
            {
                MessageBox.Show("Valor inválido!!!");
                edtValor.Focus();
                return;
            }
            SalMinimo sm = new SalMinimo();
            sm.Inicio.Value = dIni.ToString("dd/MM/yyyy");
            // setVlrObjChave looks up the row for this date; its result chooses between alterar
            // and inserir and the authorization code.
            bool existe = sm.setVlrObjChave();
            // Inicio is set again after the lookup, so the date written is always the typed one in
            // day/month/year form.
            sm.Inicio.Value = dIni.ToString("dd/MM/yyyy");
            sm.Valor.Value = vlr.ToString();
            // Authorization uses 3 for an existing date and 2 for a new one; a refusal ends the
            // handler without saving.
            if (!frmLogin.Autoriza(sm, existe ? 3 : 2)) return;
            if (existe ? sm.alterar() : sm.inserir())
            {
                // Only the value box is cleared; the date stays.
                edtValor.Text = "";
                atuLista();
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            lista.Focus();
            if (lista.CurrentRow == null) return;
            if (MessageBox.Show("Deseja mesmo excluir o valor selecionado?", "SYRELIN Soluções",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            SalMinimo sm = new SalMinimo();
            // Only the start date is filled in for the deletion, since it is the key; the cell
            // value is reformatted to the day/month/year text used on inclusion.
            sm.Inicio.Value = Convert.ToDateTime(lista.CurrentRow.Cells["INICI_SALMI"].Value).ToString("dd/MM/yyyy");
            if (frmLogin.Autoriza(sm, 4) && sm.excluir())
                atuLista();
        }
    }
}
