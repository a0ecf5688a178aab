/*
 * Lists and edits the family allowance bands of one kind in SAL_FAM. The kind given to the
 * constructor is kept in FTipo. It filters the query in atuLista and is written into every
 * SalFamilia record the buttons build. atuLista runs when the form is first shown and again after
 * each successful inclusion or deletion, so the grid is always reloaded from the database rather
 * than changed in place.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Table of the family allowance (SAL_FAM) of one kind: '1' INSS, '2' municipal pension
    /// scheme. Each row is a salary limit and the value per child from a start date; every column
    /// is part of the key, so a row is changed by deleting it and including the new one.
    /// </summary>
    public partial class frmSalFam : frmDialogo
    {
        private char FTipo;

        public frmSalFam(char tipo)
        {
            InitializeComponent();
            FTipo = tipo;
            this.Text = tipo == '2' ? "Salário Família - Previdência Municipal" : "Salário Família - INSS";
        }

        private void atuLista()
        {
            // Newest start dates come first, and within one date the bands rise by limit, so a
            // 1000 band is listed before a 1500 band.
            DataTable tbl = utils.getTblParam("select INICI_SALFA, LIMIT_SALFA, VALOR_SALFA from SAL_FAM where TIPO_SALFA = @p0 order by INICI_SALFA desc, LIMIT_SALFA", FTipo.ToString());
            lista.DataSource = tbl;
            // Column setup is skipped when the grid got no columns, as when no table came back;
            // the query selects all three columns, so one check covers them.
            if (lista.Columns.Contains("INICI_SALFA"))
            {
                lista.Columns["INICI_SALFA"].HeaderText = "DESDE";
                lista.Columns["INICI_SALFA"].DefaultCellStyle.Format = "dd/MM/yyyy";
                lista.Columns["LIMIT_SALFA"].HeaderText = "REMUNERAÇÃO ATÉ";
                lista.Columns["LIMIT_SALFA"].DefaultCellStyle.Format = "n";
                lista.Columns["LIMIT_SALFA"].Width = 140;
                lista.Columns["VALOR_SALFA"].HeaderText = "VALOR P/ DEPENDENTE";
                lista.Columns["VALOR_SALFA"].DefaultCellStyle.Format = "n";
                lista.Columns["VALOR_SALFA"].Width = 150;
            }
            // Excluir is disabled on an empty list; its handler still checks for a missing current
            // row.
            btnExcluir.Enabled = lista.Rows.Count > 0;
        }

        private void frmSalFam_Shown(object sender, EventArgs e)
        {
            atuLista();
        }

        private void btnIncluir_Click(object sender, EventArgs e)
        {
            DateTime dIni;
            double lim, vlr;
            if (!DateTime.TryParse(edtInicio.Text, out dIni))
            {
                MessageBox.Show("Data inicial inválida!!!");
                edtInicio.Focus();
                return;
            }
            // Parsing follows the current culture and rejects zero or negative amounts; the value
            // is written back with ToString in that culture, so under a comma-decimal culture
            // '1.234,56' parses to 1234.56 and is stored as '1234,56'.
            if (!double.TryParse(edtLimite.Text, out lim) || lim <= 0)
            {
                MessageBox.Show("Limite da remuneração inválido!!!");
                edtLimite.Focus();
                return;
            }
            if (!double.TryParse(edtValor.Text, out vlr) || vlr <= 0)
            {
                MessageBox.Show("Valor inválido!!!");
                edtValor.Focus();
                return;
            }
            SalFamilia sf = new SalFamilia();
            sf.Tipo.Value = FTipo.ToString();
            // The date is written as day/month/year text, the same form the delete handler builds
            // from the grid cell.
            sf.DatInicio.Value = dIni.ToString("dd/MM/yyyy");
            sf.Limite.Value = lim.ToString();
            sf.Valor.Value = vlr.ToString();
            // The && short-circuits, so inserir runs only when Autoriza, given 2 as for every
            // inclusion here, returns true.
            if (frmLogin.Autoriza(sf, 2) && sf.inserir())
            {
                // The start date is kept, so several bands for one date can be entered one after
                // another.
                edtLimite.Text = "";
                edtValor.Text = "";
                atuLista();
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            lista.Focus();
            if (lista.CurrentRow == null) return;
            if (MessageBox.Show("Deseja mesmo excluir a Faixa selecionada?", "SYRELIN Soluções",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            SalFamilia sf = new SalFamilia();
            sf.Tipo.Value = FTipo.ToString();
            // All three values are copied from the selected row because together they form the
            // key; the date cell is reformatted to the text form used on inclusion.
            sf.DatInicio.Value = Convert.ToDateTime(lista.CurrentRow.Cells["INICI_SALFA"].Value).ToString("dd/MM/yyyy");
            sf.Limite.Value = lista.CurrentRow.Cells["LIMIT_SALFA"].Value.ToString();
            sf.Valor.Value = lista.CurrentRow.Cells["VALOR_SALFA"].Value.ToString();
            // 4 is the code these forms pass for deletions; the list is reloaded only when both
            // calls return true.
            if (frmLogin.Autoriza(sf, 4) && sf.excluir())
                atuLista();
        }
    }
}
