/*
 * Lists the contribution bands stored in the IPM table and edits the institute's description,
 * CNPJ, employer rate and logo. When the form is shown it fills the grid, reads the three text
 * settings from extra config and loads the stored logo. The new, edit and delete buttons work on
 * IPM records, through frmCadIpm or directly, and reload the grid after a change. On closing, each
 * text setting is compared with its stored value and saved only after the user confirms. FUltcomp
 * links atuLista to ListaCellFormatting so that rows of the newest start date are painted blue.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;
using Folha.classes;
using CALC=Folha.classes.utils;

namespace Folha.forms {
	public partial class frmIpm : frmDialogo {
        /// <summary>
        /// Text of the newest start date, used to highlight its rows. Empty means it is not set
        /// yet, so every reload must first clear it for atuLista to pick it up again.
        /// </summary>
        String FUltcomp = "";
		public frmIpm() {
			InitializeComponent();
		}
        /// <summary>
        /// Rows arrive newest start date first and, within a date, by ascending rate. The DE column
        /// is derived from the previous row of the same date: with limits 1000 and 2000 on one
        /// date, the first row gets DE 0,00 and the second gets 1000.01 in the n format.
        /// </summary>
        private void atuLista() { //montando a grid
            string sql = "select * from IPM I order by I.INICI_IPM desc, I.PERCE_IPM";
            DataSet dsIpm = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            DataTable dtTab = new DataTable();
            dtTab.Columns.Add("DE");
            dtTab.Columns.Add("ATE", typeof(Double));
            dtTab.Columns.Add("TAXA", typeof(Double));
            dtTab.Columns.Add("COMP.", typeof(DateTime));
            DataRow drNwr;
            double dbDat, dbLim, dbPer=0;
            DateTime dtComp = DateTime.MinValue;
            dbDat = 0.00f;
            foreach (DataRow drData in dsIpm.Tables[0].Rows)//percorrendo a lista de valores 
            {
                drNwr = dtTab.NewRow();
                // If parsing fails the out value is 0, so a bad limit or rate shows as zero.
                Double.TryParse(drData["LIMIT_IPM"].ToString(), out dbLim);
                Double.TryParse(drData["PERCE_IPM"].ToString(), out dbPer);
                // A row starts at 0,00 when it is the first row overall (dtComp still MinValue) or
                // when its start date differs from the previous row's.
                if (dtComp == DateTime.MinValue || dtComp != comum.Funcoes.StrToDate(drData["INICI_IPM"].ToString()))
                    drNwr["DE"] = "0,00";
                else
                    drNwr["DE"] = (dbDat + 0.01).ToString("n"); //deixando na mesma faixa para faixas de datas diferentes
                drNwr["ATE"] =  dbLim.ToString();
                drNwr["TAXA"] = dbPer.ToString();
                drNwr["COMP."] = comum.Funcoes.StrToDate(drData["INICI_IPM"].ToString()).ToString();
                // Set only once per reload, so it holds the first row's date, which is the newest
                // one given the sort order.
                if(FUltcomp.Equals(""))
                    FUltcomp = comum.Funcoes.StrToDate(drData["INICI_IPM"].ToString()).ToString();
                // Keep this row's limit and date so the next row can compute its lower bound and
                // tell whether it is in the same group.
                dbDat = dbLim;
                dtComp = comum.Funcoes.StrToDate(drData["INICI_IPM"].ToString());
                dtTab.Rows.Add(drNwr);
            }
            lista.DataSource = dtTab;
            // Columns are generated from the DataTable on binding, so widths and formats can only
            // be set after DataSource is assigned.
            lista.Columns["DE"].Width = 80;
            lista.Columns["DE"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lista.Columns["ATE"].Width = 80;
            lista.Columns["ATE"].DefaultCellStyle.Format = "n";
            lista.Columns["ATE"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;            
            lista.Columns["TAXA"].Width = 50;
            lista.Columns["TAXA"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lista.Columns["COMP."].HeaderText = "DESDE";
            lista.Columns["COMP."].Width = 60;
            // Only month and year are shown, although the bound value is a full DateTime.
            lista.Columns["COMP."].DefaultCellStyle.Format = "MM/yyyy";
            lista.Columns["COMP."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dsIpm = null; dtTab = null;
        }
        void FrmIpmShown(object sender, EventArgs e) {
            atuLista();
            edtDescrIPM.Text = utils.getCfgExtra("IPM_DESCRICAO", -1, "");
            edtCNPJIpm.Text = utils.getCfgExtra("IPM_CNPJ", -1, "");
            // The employer rate falls back to 20 when no setting is stored.
            edtPatronal.Text = utils.getCfgExtra("IPM_PATRON", -1, "20");
            // Any failure while loading the stored logo hides the picture box rather than raising
            // an error.
            try {
                Foto vFoto = new Foto();
                vFoto.Cpf.Value = "LG_IPM_ESQUE";
                if (vFoto.setVlrObjChave()) {
                    logoIpm.Visible = true;
                    MemoryStream ms = new MemoryStream(vFoto.ImagFoto.CodBinario);
                    logoIpm.Image = Image.FromStream(ms);
                }
                else
                    logoIpm.Visible = false;
            }
            catch {
                logoIpm.Visible = false;
            }
        }

        void ListaCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {         
            // The match is a string comparison between the cell's DateTime text and FUltcomp. Both
            // come from DateTime.ToString, so they agree for the same date.
            if (lista.Columns[e.ColumnIndex].Name.ToUpper() == "COMP." && e.Value != null)
                if (e.Value.ToString().Equals(FUltcomp))
                    lista.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
        }

        void frmIpm_FormClosing(object sender, FormClosingEventArgs e) {
            // The stored rate comes from utils.getPercPatr for the date returned by
            // Funcao.getData. The typed text is normalised by Funcao.fmtNum, and text that cannot
            // be parsed counts as 0.
            double dbPerAnt = utils.getPercPatr(false, Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn)));    //pegando a taxa ANTERIOR cadastrada      
            double dbPerNew = 0;
            double.TryParse(Funcao.fmtNum(edtPatronal.Text), out dbPerNew); //pegando a taxa nova digitada
            if (dbPerAnt != dbPerNew) {//se sim a taxa foi modificada entao             
                // The default button is No, so pressing Enter keeps the stored value.
                if (MessageBox.Show("Houve alteração na Alíquota Patronal. Confirma essa modificação?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    utils.setCfgExtra("IPM_PATRON", -1, edtPatronal.Text);
            }
            string sAnt = utils.getCfgExtra("IPM_DESCRICAO", -1, "");//pegando o valor anterior
            // The description is trimmed both when compared and when saved, so added outer spaces
            // alone do not trigger the prompt.
            if (!sAnt.Equals(edtDescrIPM.Text.Trim())) {//se sim a descrição foi modificada entao             
                if (MessageBox.Show("Houve alteração na Descrição do Instituto. Confirma essa modificação?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    utils.setCfgExtra("IPM_DESCRICAO", -1, edtDescrIPM.Text.Trim());
            }
            sAnt = utils.getCfgExtra("IPM_CNPJ", -1, "");//pegando o valor anterior
            // The CNPJ is compared and saved as digits only, so the mask punctuation never counts
            // as a change.
            if (!sAnt.Equals(Funcao.soNumero(edtCNPJIpm.Text))) {//se sim o CNPJ foi modificado entao             
                if (MessageBox.Show("Houve alteração no CNPJ do Instituto. Confirma essa modificação?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    utils.setCfgExtra("IPM_CNPJ", -1, Funcao.soNumero(edtCNPJIpm.Text));
            }
        }

		void btnNovFx_Click(object sender, System.EventArgs e) {
            lista.Focus();
            Ipm vObj = new Ipm();
            frmCadIpm frm = new frmCadIpm();
            frm.Objeto = vObj;
            frm.TpAbert = ShowFormCad.tpInserir;
            frm.ShowDialog();frm.Dispose();
            // The list is rebuilt only when the dialog reports a change. FUltcomp is cleared so
            // the newest date is found again.
            if (frm.HouvAlter) {
                FUltcomp = "";
                atuLista();
            }
            frm = null; vObj = null;
        }
        void btnAlterar_Click(object sender, EventArgs e) {
            lista.Focus();
            Ipm vObj = new Ipm();
            if (lista.CurrentRow == null)
                return;
            // The record is located through the selected row's limit, start date and rate, each
            // converted to text. If setVlrObjChave finds no match, an error message is shown
            // instead of opening the dialog.
            vObj.Limite.Value = lista.CurrentRow.Cells["ATE"].Value.ToString();
            vObj.DatInicio.Value = lista.CurrentRow.Cells["COMP."].Value.ToString();
            vObj.Percent.Value = lista.CurrentRow.Cells["TAXA"].Value.ToString();
            if (vObj.setVlrObjChave()) {
                frmCadIpm frm = new frmCadIpm();
                frm.Objeto = vObj;
                frm.TpAbert = ShowFormCad.tpAlterar;
                frm.ShowDialog();frm.Dispose();
                if (frm.HouvAlter) {
                    FUltcomp = "";
                    atuLista();
                }
                frm = null;
            }
            else
                MessageBox.Show("Erro ao localizar o registro!!!");
            vObj = null;
        }
        void btnExcFx_Click(object sender, EventArgs e) {
            lista.Focus();
            if (MessageBox.Show("Deseja mesmo excluir a Faixa selecionada?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                Ipm vObj = new Ipm();
                if (lista.CurrentRow == null)
                    return;
                vObj.Limite.Value = lista.CurrentRow.Cells["ATE"].Value.ToString();
                vObj.DatInicio.Value = lista.CurrentRow.Cells["COMP."].Value.ToString();
                vObj.Percent.Value = lista.CurrentRow.Cells["TAXA"].Value.ToString();
                // The record is deleted only after the user confirms and its key lookup succeeds.
                // The grid is then rebuilt with the highlight date reset.
                if (vObj.setVlrObjChave()) {
                    vObj.excluir();
                    FUltcomp = "";
                    atuLista();
                }
                else
                    MessageBox.Show("Erro ao localizar o registro!!!");
                vObj = null;
            }
        }

        void btnSavLogIpm_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Arquivos JPG|*.jpg;*.jpeg";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The preview is resized to 195 via frmConfigura.AjustTamImg, but the bytes stored
                // are the file's original contents. They are saved under the same key that
                // FrmIpmShown reads.
                logoIpm.Image = frmConfigura.AjustTamImg(195, Image.FromFile(openFileDialog1.FileName));
                FileStream fs = new FileStream(openFileDialog1.FileName, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                Byte[] foto = br.ReadBytes((Int32)fs.Length);
                infoBD.gravFoto(foto, "LG_IPM_ESQUE");
                br.Close();
                fs.Close();
                br = null;
                fs = null;
                logoIpm.Visible = true;
            }
        }
	}
}
