using System;
using System.Data;
using System.Windows.Forms;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Lets the user tick events (code and description: the first two columns of sql) and
    /// returns them with getEvtos. codsMarcados ("|5|12|") comes ticked. With ehUnico only one
    /// event may be ticked. In configuration mode (EhMultCfg, lblTxtCfg tells what to tick) an
    /// empty choice is valid, so closing without Ok returns "CANCELOU"; otherwise it returns "".
    /// </summary>
    public partial class frmListEvent : frmDialogo
    {
        private string FSql, FCodsMarcados;
        private bool FEhUnico;
        public bool EhMultCfg = false;

        public frmListEvent(string sql, string codsMarcados, bool ehUnico)
        {
            InitializeComponent();
            FSql = sql ?? "";
            FCodsMarcados = codsMarcados ?? "";
            FEhUnico = ehUnico;
        }

        private void frmListEvent_Shown(object sender, EventArgs e)
        {
            lblTxtCfg.Visible = EhMultCfg || !lblTxtCfg.Text.Equals("");
            DataSet ds = infoBD.ObjConexao.getDataSet(FSql, ref infoBD.Conn);
            listEvt.Items.Clear();
            if (ds.Tables.Count > 0)
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string cod = dr[0].ToString();
                    ListViewItem it = new ListViewItem(cod);
                    it.SubItems.Add(ds.Tables[0].Columns.Count > 1 ? dr[1].ToString() : "");
                    it.Checked = FCodsMarcados.Contains("|" + cod + "|");
                    listEvt.Items.Add(it);
                }
            ds.Dispose();
            btnMarcar.Visible = !FEhUnico;
        }

        private void listEvt_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!FEhUnico || !e.Item.Checked) return;
            foreach (ListViewItem it in listEvt.Items)
                if (it != e.Item && it.Checked) it.Checked = false;
        }

        private void btnMarcar_Click(object sender, EventArgs e)
        {
            bool marca = false;
            foreach (ListViewItem it in listEvt.Items)
                if (!it.Checked) { marca = true; break; }
            foreach (ListViewItem it in listEvt.Items) it.Checked = marca;
        }

        /// <summary>
        /// Shows the list and returns the ticked codes separated by commas ("3,7,12").
        /// </summary>
        public string getEvtos()
        {
            if (this.ShowDialog() != DialogResult.OK)
                return EhMultCfg ? "CANCELOU" : "";
            string ret = "";
            foreach (ListViewItem it in listEvt.Items)
                if (it.Checked) ret += (ret.Equals("") ? "" : ",") + it.Text;
            return ret;
        }
    }
}
