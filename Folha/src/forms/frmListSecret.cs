using System;
using System.Data;
using System.Windows.Forms;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Lists codes and descriptions (columns CODIGO and DESCRICAO) for the user to mark: the rows
    /// of tblDados when given, else of the select sql, else the budget units (SECRETARIA). Item
    /// text is the code, SubItems[1] the description; with comMarca the items carry check boxes.
    /// </summary>
    public partial class frmListSecret : frmDialogo
    {
        private string FSql;
        private DataTable FTblDados;
        private bool FComMarca;

        public frmListSecret(string sql, DataTable tblDados, bool comMarca)
        {
            InitializeComponent();
            FSql = sql ?? "";
            FTblDados = tblDados;
            FComMarca = comMarca;
        }

        private void frmListSecret_Shown(object sender, EventArgs e)
        {
            DataTable tbl = FTblDados;
            if (tbl == null)
            {
                string sql = FSql.Trim().Equals("") ?
                    "select CODIG_SECRE as CODIGO, DESCR_SECRE as DESCRICAO from SECRETARIA order by CODIG_SECRE" : FSql;
                DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                tbl = ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
            }
            lista.CheckBoxes = FComMarca;
            btnMarcar.Visible = FComMarca;
            btnDesmarcar.Visible = FComMarca;
            lista.Items.Clear();
            foreach (DataRow dr in tbl.Rows)
            {
                ListViewItem it = new ListViewItem(dr[0].ToString());
                it.SubItems.Add(tbl.Columns.Count > 1 ? dr[1].ToString() : "");
                lista.Items.Add(it);
            }
            btnOk.Enabled = lista.Items.Count > 0;
        }

        private void marcaTodos(bool marca)
        {
            foreach (ListViewItem it in lista.Items) it.Checked = marca;
        }

        private void btnMarcar_Click(object sender, EventArgs e)
        {
            marcaTodos(true);
        }

        private void btnDesmarcar_Click(object sender, EventArgs e)
        {
            marcaTodos(false);
        }
    }
}
