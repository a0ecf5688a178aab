using System;
using System.Data;
using System.Windows.Forms;

namespace Folha.forms
{
    /// <summary>
    /// Shows a query result in a read-only grid: the title as caption, the form width in pixels
    /// and each column's share of that width in percent.
    /// </summary>
    public partial class frmExibCons : frmDialogo
    {
        private int[] FPercCols;

        public frmExibCons(string titulo, DataTable tbl, int largura, int[] percCols)
        {
            InitializeComponent();
            Text = titulo;
            FPercCols = percCols;
            if (largura > 0)
                Width = largura;
            listaCons.DataSource = tbl;
            lblQtde.Text = "Registros: " + (tbl == null ? 0 : tbl.Rows.Count).ToString();
        }

        private void frmExibCons_Shown(object sender, EventArgs e)
        {
            int larg = listaCons.ClientSize.Width - 20;
            if (FPercCols != null)
                for (int i = 0; i < FPercCols.Length && i < listaCons.Columns.Count; i++)
                    listaCons.Columns[i].Width = Math.Max(20, larg * FPercCols[i] / 100);
        }
    }
}
