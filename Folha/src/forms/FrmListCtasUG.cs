/*
 * Lists the bank accounts stored for one management unit in a grid and lets the user add, edit or
 * delete them through frmCtasUG, reloading the grid after each dialog closes. carrListCta fills
 * the grid from CONTA_UG when the form is shown. The edit and delete handlers copy the current
 * grid row into a ContasUG object through utils.setVlrObj_DataGridView. Two further buttons ask
 * for a 240-position remittance file: getBcoArq reads the bank code from its first line, and the
 * result either opens the layout personalisation list or builds a comparison between a spreadsheet
 * layout and the file's values, shown as a report.
 */
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;
using comum;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Folha.classes;
using System.IO;

namespace Folha.forms
{
    public partial class FrmListCtasUG : frmDialogo
    {

        /// <summary>
        /// Key of the management unit whose accounts are listed; set once in the constructor and
        /// used both by the query and by new accounts.
        /// </summary>
        private int codUG;

        public FrmListCtasUG(int codUG)
        {
            InitializeComponent();
            this.codUG = codUG;
        }

        /// <summary>
        /// Reloads the grid with every CONTA_UG row for codUG, hides the key and internal columns,
        /// and sets captions and widths for the rest. The lookups by name require the table to
        /// contain each of these column names.
        /// </summary>
        private void carrListCta()
        {
            string sqlGrid = "select * from CONTA_UG where CODIG_UNGES = '" + codUG.ToString() + "'";
            DataSet dtsGrid = infoBD.ObjConexao.getDataSet(sqlGrid, ref infoBD.Conn);

            // Binding comes first so that the generated columns exist when the lines below look
            // them up by name.
            this.listCtas.DataSource = dtsGrid.Tables[0];
            this.listCtas.Columns["CODIG_CONTA"].Visible = false;
            this.listCtas.Columns["CODIG_UNGES"].Visible = false;
            this.listCtas.Columns["CAMIN_CONTA"].Visible = false;
            this.listCtas.Columns["ORGAO_CONTA"].Visible = false;
            this.listCtas.Columns["CONVE_CARTA_SALAR"].Visible = false;

            this.listCtas.Columns["CODIG_BANCO"].HeaderText = "BANCO";
            this.listCtas.Columns["CODIG_BANCO"].Width = 80;
            this.listCtas.Columns["AGENC_CONTA"].HeaderText = "AGÊNCIA";
            this.listCtas.Columns["AGENC_CONTA"].Width = 80;
            this.listCtas.Columns["CONTA_CONTA"].HeaderText = "CONTA";
            this.listCtas.Columns["CONTA_CONTA"].Width = 80;
            this.listCtas.Columns["CONVE_CONTA"].HeaderText = "CONVENIO";
            this.listCtas.Columns["CONVE_CONTA"].Width = 80;
            this.listCtas.Columns["REMES_CONTA"].HeaderText = "ÚLT.REM.";
            this.listCtas.Columns["REMES_CONTA"].Width = 60;
            this.listCtas.Columns["OBSER_CONTA"].HeaderText = "OBSERVAÇÃO";
            this.listCtas.Columns["OBSER_CONTA"].Width = 200;
        }

        private void FrmListCtasUG_Shown(object sender, EventArgs e)
        {
            carrListCta();
        }

        /// <summary>
        /// Creates a ContasUG tied to codUG and opens frmCtasUG in insert mode.
        /// </summary>
        private void btnNovConta_Click(object sender, EventArgs e)
        {
            string orgao = "";
            ContasUG objConta = new ContasUG();
            objConta.ChavUG.Value = codUG;
            UnidGestor unGes = new UnidGestor();
            unGes.Chave.Value = codUG.ToString();
            unGes.setVlrObjChave();
            // The unit's CNPJ is passed as the organisation when it has one; a unit with an empty
            // CNPJ falls back to Empresa.Cnpj.
            if (!unGes.Cnpj.Value.ToString().Equals("")) orgao = unGes.Cnpj.Value.ToString();
            else orgao = global::Folha.classes.Empresa.Cnpj;
            unGes = null;
            frmCtasUG frm = new frmCtasUG(orgao);
            frm.Objeto = objConta;
            frm.TpAbert = ShowFormCad.tpInserir;
            frm.ShowDialog();
            frm.Dispose();
            objConta = null;
            // Reloads after the modal dialog closes so an inserted account appears; this runs even
            // when the user cancelled.
            carrListCta();
        }

        /// <summary>
        /// Edits the selected account. Its CODIG_CONTA is saved before the dialog so the selection
        /// can return to the same account after the reload.
        /// </summary>
        private void btnAltCta_Click(object sender, EventArgs e)
        {
            this.listCtas.Focus();
            // An empty grid has no current row, and the handler then does nothing.
            if (this.listCtas.CurrentRow == null) return;
            string strConta = this.listCtas.CurrentRow.Cells["CODIG_CONTA"].Value.ToString();
            SYRELINClassBD objCta = new ContasUG();
            // objCta is typed as the base class because a ref argument must match the parameter
            // type exactly.
            utils.setVlrObj_DataGridView(this.listCtas, ref objCta);
            // Unlike insert, the dialog gets an empty organisation string; the CNPJ travels on the
            // account object instead.
            frmCtasUG frm = new frmCtasUG("");
            // Same fallback as insert (the unit's CNPJ, then the company's), but applied only when
            // the account's own CNPJ is empty.
            if (((ContasUG)objCta).Cnpj.Value.ToString().Equals(""))
            {
                UnidGestor unGes = new UnidGestor();
                unGes.Chave.Value = ((ContasUG)objCta).ChavUG.Value.ToString();
                unGes.setVlrObjChave();
                if (!unGes.Cnpj.Value.ToString().Equals("")) ((ContasUG)objCta).Cnpj.Value = unGes.Cnpj.Value.ToString();
                else ((ContasUG)objCta).Cnpj.Value = global::Folha.classes.Empresa.Cnpj;
                unGes = null;
            }
            frm.Objeto = objCta;
            frm.TpAbert = ShowFormCad.tpAlterar;
            frm.ShowDialog();
            frm.Dispose();
            objCta = null;
            carrListCta();
            utils.posDGV(this.listCtas, "CODIG_CONTA", strConta);
        }

        /// <summary>
        /// Deletion requires frmLogin.Autoriza with the argument 4 and then a confirmation whose
        /// default button is No, so pressing Enter keeps the account.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.listCtas.Focus();
            SYRELINClassBD objCtaUg = new ContasUG();
            if (frmLogin.Autoriza(objCtaUg, 4))
                if (MessageBox.Show("Deseja mesmo excluir a Conta?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The object is filled from the grid only after both checks pass.
                    utils.setVlrObj_DataGridView(this.listCtas, ref objCtaUg);
                    objCtaUg.excluir();
                    carrListCta();
                }
            objCtaUg = null;
        }

        /// <summary>
        /// Double-clicking reuses the edit handler only while its button is enabled; that handler
        /// never reads its sender or arguments, so nulls are passed.
        /// </summary>
        private void listCtas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (btnAltCta.Enabled) btnAltCta_Click(null, null);
        }

        /// <summary>
        /// Lets the user pick a file and returns the bank code from its first line, setting pathArq
        /// to the chosen path, or to empty when cancelled. It returns 0 on cancel, on a first line
        /// that is not exactly 240 characters, or when Funcoes.StrToInt gives 0 for the first three
        /// characters; the last two cases also show an error. Example: a 240-character line
        /// starting "237" returns 237.
        /// </summary>
        private int getBcoArq(ref string pathArq)
        {
            int retBco = 0;
            pathArq = "";
            OpenFileDialog adlg = new OpenFileDialog();
            adlg.Title = "Informe o arquivo de remessa";
            if (adlg.ShowDialog() == DialogResult.OK)
            {
                pathArq = adlg.FileName;
                StreamReader sw = new StreamReader(adlg.FileName);
                int tamLin = 0;
                string line = sw.ReadLine();
                // An empty file leaves tamLin at 0, so the message below reports a size of 0.
                if (line != null) tamLin = line.Length;
                sw.Close();
                if (tamLin == 240)
                {
                    retBco = Funcoes.StrToInt(line.Substring(0, 3));
                    if (retBco == 0) Funcao.msgErroSimpl("Erro ao tentar identificar o banco no arquivo!!!");
                }
                else Funcao.msgErroSimpl("Tamanho da primeira linha incompatível com o layout de 240 posições! Tamanho encontrado: " + tamLin.ToString() + ".");
            }
            adlg = null;
            return retBco;
        }

        /// <summary>
        /// frmListPerLayout opens only when a bank code above 0 was found; any error has already
        /// been shown by getBcoArq.
        /// </summary>
        private void btnPersTxt_Click(object sender, EventArgs e)
        {
            string pathModel = "";
            int codBco = getBcoArq(ref pathModel);
            if (codBco > 0)
            {
                frmListPerLayout frm = new frmListPerLayout(pathModel, codBco);
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// The layout spreadsheet is picked by bank code: 104 gives Layout104_Versao041.xls and 237
        /// gives Layout237_Versao089.xls. Any other code, including 0 after a cancelled pick, asks
        /// the user to choose one of the two.
        /// </summary>
        private void btnComp240_Click(object sender, EventArgs e)
        {
            string pathModel = "";
            int codBco = getBcoArq(ref pathModel);

            string nomArq = "";
            if (codBco == 104) nomArq = "Layout104_Versao041.xls";
            else if (codBco == 237) nomArq = "Layout237_Versao089.xls";

            // If the option dialog is cancelled or no option is checked, nomArq stays empty and
            // the method returns at the next check.
            if (nomArq.Equals(""))
            {
                frmOpcoes frm = new frmOpcoes();
                frm.rbOpcao_1.Text = "Utilizar Layout Padrão 240 do Banco Bradesco";
                frm.rbOpcao_2.Text = "Utilizar Layout Padrão 240 da Caixa Econômica Federal";
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (frm.rbOpcao_1.Checked) nomArq = "Layout237_Versao089.xls";
                    else if (frm.rbOpcao_2.Checked) nomArq = "Layout104_Versao041.xls";
                }
                frm.Dispose();
            }
            if (nomArq.Equals("")) return;
            string pathArqLay = frmFolha.getPathTemp("") + "\\" + nomArq;

            // If the spreadsheet already exists in the temp folder, the user decides whether to
            // download it again, with No as the default; otherwise it is always fetched through
            // auxFolWeb.buscArqByte. A failed download shows msgErr and stops.
            if (codBco > 0)
            {
                bool nvaVersao = true;
                if (File.Exists(pathArqLay))
                {
                    if (MessageBox.Show("Já existe uma Tabela com o Layout definido na pasta temporária. Deseja buscar uma versão nova no servidor web?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        nvaVersao = false;
                }

                if (nvaVersao)
                {
                    auxFolWeb auxWeb = new auxFolWeb();
                    string msgErr = "";
                    bool bOk = auxWeb.buscArqByte(nomArq, "", frmFolha.getPathTemp(""), false, ref msgErr);
                    auxWeb = null;
                    if (!bOk)
                    {
                        Funcao.msgErroSimpl("Erro ao buscar o arquivo com a tabela na web! Msg: " + msgErr);
                        return;
                    }
                }
            }

            // Builds tblRet from every spreadsheet column plus VALOR_ENCONTRADO. For each layout
            // row it finds the file line whose REGISTRO matches and extracts the span from INICIO
            // to FIM through frmCadPersLayout.getVlrByPos. Rows with no matching record leave
            // VALOR_ENCONTRADO unset. The spreadsheet must have REGISTRO, INICIO and FIM columns.
            if (codBco > 0)
            {
                DataTable tblLayoutExcel = ModelPers.getTblExcel(pathArqLay);
                DataTable tblRet = new DataTable();
                DataTable tblLay240 = frmCadPersLayout.getLinhTblLay240(pathModel);
                DataRow linha;
                DataRow linLay240;

                for (int x = 0; x < tblLayoutExcel.Columns.Count; x++)
                    tblRet.Columns.Add(tblLayoutExcel.Columns[x].ColumnName);
                tblRet.Columns.Add("VALOR_ENCONTRADO");

                foreach (DataRow linOrig in tblLayoutExcel.Rows)
                {
                    linha = tblRet.NewRow();
                    for (int x = 0; x < tblLayoutExcel.Columns.Count; x++)
                        linha[tblLayoutExcel.Columns[x].ColumnName] = linOrig[tblLayoutExcel.Columns[x].ColumnName].ToString();
                    linLay240 = utils.getLinhaTBL(tblLay240, "REGISTRO", linha["REGISTRO"].ToString());
                    if (linLay240 != null) linha["VALOR_ENCONTRADO"] = frmCadPersLayout.getVlrByPos(Funcoes.StrToInt(linha["INICIO"].ToString()), Funcoes.StrToInt(linha["FIM"].ToString()), linLay240["LINHA"].ToString());
                    tblRet.Rows.Add(linha);
                }
                tblLayoutExcel.Dispose();
                tblLay240.Dispose();
                // The comparison is shown as a report titled with the layout file used, and then
                // the tables are disposed.
                frmCargo.exbRelFunc(tblRet, "Utilizando: " + nomArq);
                tblRet.Dispose();
            }
        }
    }
}
