using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Associates each column the system expects ("De") with a column of the spreadsheet
    /// ("Para"). The association is kept in a CSV (columns De;Para) that the caller reads after
    /// closing; an existing file is loaded, otherwise equal names are matched. OK saves it; when
    /// the file does not exist yet it is saved on closing too, so the caller always finds it.
    /// </summary>
    public partial class frmAssocColuna : frmDialogo
    {
        private string[] FColDe;
        private string[] FColPara;
        private string FArqCsv;

        public frmAssocColuna(string[] colDe, string[] colPara, string arqCsv)
        {
            InitializeComponent();
            FColDe = colDe ?? new string[0];
            FColPara = colPara ?? new string[0];
            FArqCsv = arqCsv;
            carrLista();
        }

        private void carrLista()
        {
            DataTable salvo = null;
            if (File.Exists(FArqCsv))
            {
                try { salvo = Funcoes.getTblCsv(FArqCsv, ';'); }
                catch { salvo = null; }
            }
            colPara.Items.Clear();
            colPara.Items.Add("");
            foreach (string p in FColPara)
                if (!colPara.Items.Contains(p))
                    colPara.Items.Add(p);
            listAssoc.Rows.Clear();
            foreach (string de in FColDe)
            {
                string para = "";
                if (salvo != null && salvo.Columns.Contains("De") && salvo.Columns.Contains("Para"))
                    foreach (DataRow r in salvo.Rows)
                        if (r["De"].ToString().Equals(de))
                            para = r["Para"].ToString();
                if (para.Equals(""))
                    foreach (string p in FColPara)
                        if (p.Trim().Equals(de.Trim(), StringComparison.OrdinalIgnoreCase))
                            para = p;
                if (!colPara.Items.Contains(para))
                    para = "";
                listAssoc.Rows.Add(de, para);
            }
            if (salvo != null)
                salvo.Dispose();
        }

        private void salvar()
        {
            listAssoc.EndEdit();
            DataTable tbl = new DataTable("ASSOCIACAO");
            tbl.Columns.Add("De");
            tbl.Columns.Add("Para");
            foreach (DataGridViewRow lin in listAssoc.Rows)
                if (!lin.IsNewRow)
                    tbl.Rows.Add(lin.Cells[0].Value == null ? "" : lin.Cells[0].Value.ToString(),
                                 lin.Cells[1].Value == null ? "" : lin.Cells[1].Value.ToString());
            Funcoes.setCsvTbl(tbl, FArqCsv, ';');
            tbl.Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            salvar();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void frmAssocColuna_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK && !File.Exists(FArqCsv))
                salvar();
        }
    }
}
