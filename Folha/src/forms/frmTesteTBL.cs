using System;
using System.Data;
using System.Windows.Forms;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Shows the rows of a table for checking (used after building the data of a report or of a
    /// comparison), with export to a spreadsheet.
    /// </summary>
    public partial class frmTesteTBL : frmDialogo
    {
        private DataTable FTbl;

        public frmTesteTBL(DataTable tbl)
        {
            InitializeComponent();
            FTbl = tbl;
        }

        private void frmTesteTBL_Shown(object sender, EventArgs e)
        {
            listDados.DataSource = FTbl;
            lblQtde.Text = (FTbl == null ? 0 : FTbl.Rows.Count).ToString() + " registro(s)";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (FTbl == null) return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Planilha (*.xls)|*.xls";
            dlg.FileName = "dados.xls";
            if (dlg.ShowDialog() == DialogResult.OK)
                ModelPers.getExcelTbl(FTbl, dlg.FileName, true, "", true, null);
            dlg.Dispose();
        }
    }
}
