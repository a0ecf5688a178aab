using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Lists the personalised models (MODEL_PERSO) that match filtModel; the one chosen with Ok
    /// is loaded into FModelPers (null when none is chosen), with CodigVincu set to the given
    /// bond, for the caller to generate the mailing with SqlWher.
    /// </summary>
    public partial class frmListModelPers : frmDialogo
    {
        public ModelPers FModelPers = null;
        private string FSqlWher, FFiltModel, FCodigVincu;

        public frmListModelPers(string sqlWher, string filtModel, string codigVincu)
        {
            InitializeComponent();
            FSqlWher = sqlWher ?? "";
            FFiltModel = filtModel ?? "";
            FCodigVincu = codigVincu ?? "";
        }

        public string SqlWher { get { return FSqlWher; } }

        /// <summary>
        /// True when a process whose name starts with nome (any case) is running, other than
        /// this one.
        /// </summary>
        public static bool applAbert(string nome)
        {
            int idAtual = Process.GetCurrentProcess().Id;
            foreach (Process pr in Process.GetProcesses())
            {
                try
                {
                    if (pr.Id != idAtual && pr.ProcessName.ToUpper().StartsWith(nome.ToUpper()))
                        return true;
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// Kills every process whose name starts with nome (any case), other than this one.
        /// </summary>
        public static void fecharAppNaMarra(string nome)
        {
            int idAtual = Process.GetCurrentProcess().Id;
            foreach (Process pr in Process.GetProcesses())
            {
                try
                {
                    if (pr.Id != idAtual && pr.ProcessName.ToUpper().StartsWith(nome.ToUpper()))
                        pr.Kill();
                }
                catch { }
            }
        }

        private void frmListModelPers_Shown(object sender, EventArgs e)
        {
            BefCliEnt += new frmPadrao.BefCliEntEventHandler(btnOk.PerformClick);
            string sql = "select CHAVE_MODEL, DESCR_MODEL, TIPO_MODEL from MODEL_PERSO";
            if (!FFiltModel.Trim().Equals("")) sql += " where " + FFiltModel;
            sql += " order by DESCR_MODEL";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (ds.Tables.Count > 0)
            {
                listModel.DataSource = ds.Tables[0];
                listModel.Columns["CHAVE_MODEL"].HeaderText = "Código";
                listModel.Columns["CHAVE_MODEL"].Width = 60;
                listModel.Columns["DESCR_MODEL"].HeaderText = "Descrição do modelo";
                listModel.Columns["DESCR_MODEL"].Width = 380;
                listModel.Columns["TIPO_MODEL"].Visible = false;
            }
            btnOk.Enabled = listModel.Rows.Count > 0;
            if (listModel.Rows.Count == 0)
                lblMens.Text = "Nenhum modelo personalizado cadastrado para essa rotina.";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (listModel.CurrentRow == null) return;
            ModelPers mod = new ModelPers();
            mod.ChavMod.Value = listModel.CurrentRow.Cells["CHAVE_MODEL"].Value.ToString();
            if (!mod.setVlrObjChave())
            {
                MessageBox.Show("Modelo não localizado!!!");
                return;
            }
            mod.CodigVincu = FCodigVincu;
            FModelPers = mod;
            this.DialogResult = DialogResult.OK;
        }

        private void listModel_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }
    }
}
