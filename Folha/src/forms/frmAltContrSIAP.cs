/*
 * Lets the user pick one SIAP contract column from a payroll listing grid and a new value for it,
 * then writes that value into the grid cells and into the SERVI_VINCU_SIAP table. BtnUC_Click
 * picks the column and decides whether the new value is typed or chosen in btnConsAlter_Click.
 * btnConsAlter_Click puts its choice into edtAltPara as "code - (description)", and btnOk_Click
 * strips that text back to the code. The radio buttons decide which grid rows btnOk_Click updates,
 * and each row is matched by its CODIG_VINCU. The grid passed in is shared state: the form reads
 * its cells and writes to them.
 */
using comum;
using Folha.classes;
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;

namespace Folha.forms
{
    public partial class frmAltContrSIAP : frmDialogo
    {
        /// <summary>
        /// Grid handed in by the caller; btnOk_Click writes into its cells, so changes show in the
        /// caller's listing. It needs NOMES_SERVI, CODIG_VINCU and DTADM_SERVI columns and a
        /// current row.
        /// </summary>
        DataGridView FListagem;
        
        public frmAltContrSIAP(DataGridView listagem)
        {
            InitializeComponent();
            FListagem = listagem;
        }

        private void frmAltContrSIAP_Shown(object sender, EventArgs e)
        {
            // The current row is the one "apenas" refers to; btnOk_Click later takes this same
            // row's CODIG_VINCU.
            rb_Apenas.Text = "Alterar apenas " + FListagem.CurrentRow.Cells["NOMES_SERVI"].Value.ToString();
            EdtCampo.Focus();
        }
        
        private void BtnUC_Click(object sender, EventArgs e)
        {
            DataTable dadosListBd = new DataTable();
            dadosListBd.Columns.Add("CAMPO");
            dadosListBd.Columns.Add("DESCRICAO");
            // Only those of the seven SIAP contract columns that exist in the grid are offered, so
            // EdtCampo (read-only) can hold only one of these names, which btnOk_Click uses both
            // as a grid column and as the SQL column name.
            for (int i = 0; i < FListagem.ColumnCount; i++)
            {
                if (FListagem.Columns[i].Name.Equals("MOTIV_CONTR") ||
                    FListagem.Columns[i].Name.Equals("DESCR_ADICI_CONTR") ||
                    FListagem.Columns[i].Name.Equals("TIPO_ATO_CONTR") ||
                    FListagem.Columns[i].Name.Equals("ANO_ATO") ||
                    FListagem.Columns[i].Name.Equals("DATA_ATO") ||
                    FListagem.Columns[i].Name.Equals("DATA_PUBLI_ATO") ||
                    FListagem.Columns[i].Name.Equals("VEICU_PUBLI_ATO"))
                            dadosListBd.Rows.Add(new object[] {
                            FListagem.Columns[i].Name, FListagem.Columns[i].HeaderText});
            }
            string varMens = "";
            string varRetorno = utils.getChaveConsSimples("Relação dos campos", "CAMPO", "DESCRICAO", dadosListBd, ref varMens);
            if(!varRetorno.Equals(""))
            {
                EdtCampo.Text = varRetorno;
                // Reset on each new pick, so a value chosen for the previous column is not carried
                // over.
                btnConsAlter.Visible = false; edtAltPara.Enabled = false; edtAltPara.Text = "";
                // The additional description is typed freely; every other column takes its value
                // from the code lists in btnConsAlter_Click.
                if (EdtCampo.Text.Equals("DESCR_ADICI_CONTR")) edtAltPara.Enabled = true;
                else btnConsAlter.Visible = true;
                edtDescCampo.Text = varMens;
            }
            dadosListBd.Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (EdtCampo.Text.Equals("") || edtDescCampo.Text.Equals(""))
            {
                Funcao.msgErroSimpl("Campo a ser alterado não informado!"); EdtCampo.Focus();
            }
            else
            {
                string mens = "";
                if (edtAltPara.Text.Trim().Equals(""))
                    mens = "Deseja mesmo tornar o campo \"" + edtDescCampo.Text + "\", sem preenchimento?";
                else
                    mens = "Confirma a alteração?";
                if (MessageBox.Show(mens, "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                utils.inicParada("Ajustando a coluna: " + edtDescCampo.Text);
                bool vExec;
                string vNovoCampo = "";
                bool temF = false;
                ExecBanco ebanco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                string tmpCodVinc = FListagem.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                // vExec true means the row is skipped.
                for (int i = 0; i < FListagem.Rows.Count; i++)
                {
                    // Checked on every row; when it returns true the loop stops, and rows already
                    // written stay changed.
                    if (utils.cancParada(FListagem.Rows.Count, true)) break;
                    vExec = false;
                    // With rb_Apenas, only rows sharing the current row's CODIG_VINCU are updated,
                    // which may be more than one. With rb_TodosVazio, rows whose target cell is
                    // already non-blank are skipped. With rb_Todos nothing sets vExec, so every
                    // row is updated.
                    if (rb_Apenas.Checked)
                        vExec = !FListagem.Rows[i].Cells["CODIG_VINCU"].Value.ToString().Equals(tmpCodVinc);
                    else if (rb_TodosVazio.Checked)
                        vExec = !FListagem.Rows[i].Cells[EdtCampo.Text].Value.ToString().Trim().Equals("");
                    if (!vExec)
                    {
                        // With rb_Apenas the key stays the current row's; otherwise each row is
                        // updated by its own key.
                        if(!rb_Apenas.Checked)
                            tmpCodVinc = FListagem.Rows[i].Cells["CODIG_VINCU"].Value.ToString();
                        temF = EdtCampo.Text.Equals("DATA_ATO") || EdtCampo.Text.Equals("DATA_PUBLI_ATO");
                        vNovoCampo = edtAltPara.Text.Trim();
                        // A disabled box holds text from btnConsAlter_Click, so only the code
                        // before the first hyphen is kept: "6 - (Portaria)" becomes "6". Text
                        // typed into an enabled box keeps any hyphens it has.
                        if (!edtAltPara.Enabled && edtAltPara.Text.Contains("-"))
                            vNovoCampo = vNovoCampo.Remove(vNovoCampo.IndexOf("-")).Trim();
                        // "2" means the admission value only for the year and the two date
                        // columns; for MOTIV_CONTR and the others it stays a plain code. For
                        // ANO_ATO, an admission date in 2019 gives "2019"; for the date columns,
                        // the full date as dd/MM/yyyy.
                        if (vNovoCampo.Equals("2")) //Utilizar os Valores da Admissão
                        {
                            if (EdtCampo.Text.Equals("ANO_ATO") || EdtCampo.Text.Equals("DATA_ATO") || EdtCampo.Text.Equals("DATA_PUBLI_ATO"))
                            {
                                if (EdtCampo.Text.Equals("ANO_ATO"))
                                    vNovoCampo = Funcoes.StrToDate(FListagem.Rows[i].Cells["DTADM_SERVI"].Value.ToString()).Year.ToString();
                                else
                                {
                                    vNovoCampo = Funcoes.StrToDate(FListagem.Rows[i].Cells["DTADM_SERVI"].Value.ToString()).ToString("dd/MM/yyyy");
                                    temF = true;
                                }
                            }
                        }
                        // The grid gets the readable value; only the database copy is then turned
                        // into SQL date format by getFormDatSQL.
                        FListagem.Rows[i].Cells[EdtCampo.Text].Value = vNovoCampo;
                        // Only date columns are reformatted. Blank values and text that is no
                        // date are written as typed.
                        if (temF && Funcao.valData(vNovoCampo))
                            vNovoCampo = ebanco.getFormDatSQL(Funcoes.StrToDate(vNovoCampo));
                        // Single quotes are doubled in both values so they stay inside their
                        // string literals.
                        ebanco.alterBD("update SERVI_VINCU_SIAP set " + EdtCampo.Text + " = '" + vNovoCampo.Replace("'", "''") + "' where CODIG_VINCU = '" + tmpCodVinc.Replace("'", "''") + "'");
                    }
                }
                utils.finalParada();
            }
        }

        private void btnConsAlter_Click(object sender, EventArgs e)
        {
            // Kept disabled unless option 1 is picked for a year or date column, so that
            // btnOk_Click reads the box as "code - (description)".
            edtAltPara.Enabled = false;
            DataTable dadosListBd = new DataTable();
            dadosListBd.Columns.Add("CAMPO");dadosListBd.Columns.Add("DESCRICAO");
            // Title used for the year and date choices; the three SIAP tables set their own.
            // DESCR_ADICI_CONTR never gets here, since BtnUC_Click hides this button for it.
            string telaF = "Selecione uma opção:";
            if(EdtCampo.Text.Equals("MOTIV_CONTR"))
            {
                telaF = "Tabela 02";
                dadosListBd.Rows.Add(new object[] { "1", "Substituição de Licença Especial" });
                dadosListBd.Rows.Add(new object[] { "2", "Substituição de Licença Maternidade" });
                dadosListBd.Rows.Add(new object[] { "3", "Substituição de Licença sem Remuneração" });
                dadosListBd.Rows.Add(new object[] { "4", "Substituição de Licença Saúde" });
                dadosListBd.Rows.Add(new object[] { "5", "Substituição de Licença Aperfeiçoamento" });
                dadosListBd.Rows.Add(new object[] { "6", "Substituição Outras Licenças (especificar)" });
                dadosListBd.Rows.Add(new object[] { "7", "Exoneração/Demissão/Aposentadoria" });
                dadosListBd.Rows.Add(new object[] { "8", "Convênio" });
                dadosListBd.Rows.Add(new object[] { "9", "Calamidade Pública" });
                dadosListBd.Rows.Add(new object[] { "10", "Surtos Epidêmicos" });
                dadosListBd.Rows.Add(new object[] { "11", "Outros Motivos (especificar)" });
                dadosListBd.Rows.Add(new object[] { "12", "Ocupação Transitória de Vagas e/ou Cargos criados" });
                dadosListBd.Rows.Add(new object[] { "13", "Substituição Anual p/suprir afastamento por Licença Médica" });
                dadosListBd.Rows.Add(new object[] { "14", "Substituição Anual Magistério" });
            }
            else if (EdtCampo.Text.Equals("TIPO_ATO_CONTR"))
            {
                telaF = "Tabela 03";
                dadosListBd.Rows.Add(new object[] { "3", "Decreto" });
                dadosListBd.Rows.Add(new object[] { "5", "Resolução" });
                dadosListBd.Rows.Add(new object[] { "6", "Portaria" });
                dadosListBd.Rows.Add(new object[] { "51", "Despacho" });
                dadosListBd.Rows.Add(new object[] { "52", "Edital" });
                dadosListBd.Rows.Add(new object[] { "61", "Contrato" });
                dadosListBd.Rows.Add(new object[] { "69", "Ato" });
            }
            else if (EdtCampo.Text.Equals("ANO_ATO"))
            {
                dadosListBd.Rows.Add(new object[] { "1", "Informar o ano manualmente" });
                dadosListBd.Rows.Add(new object[] { "2", "Utilizar o ano da Admissão do colaborador" });
            }
            else if (EdtCampo.Text.Equals("DATA_ATO") || EdtCampo.Text.Equals("DATA_PUBLI_ATO"))
            {
                dadosListBd.Rows.Add(new object[] { "1", "Informar a data manualmente" });
                dadosListBd.Rows.Add(new object[] { "2", "Utilizar a data da Admissão do colaborador" });
            }
            else if (EdtCampo.Text.Equals("VEICU_PUBLI_ATO"))
            {
                telaF = "Tabela 04";
                dadosListBd.Rows.Add(new object[] { "1", "Mural na sede da U.J." });
                dadosListBd.Rows.Add(new object[] { "3", "Diário Oficial do Município" });
                dadosListBd.Rows.Add(new object[] { "5", "Diário Oficial do Estado" });
                dadosListBd.Rows.Add(new object[] { "6", "Diário Oficial da União" });
            }
            string varMens = "";
            string varRetorno = utils.getChaveConsSimples(telaF, "CAMPO", "DESCRICAO", dadosListBd, ref varMens);
            dadosListBd.Dispose();
            if (!varRetorno.Equals(""))
                edtAltPara.Text = varRetorno + " - (" + varMens + ")";
            // Option 1 for a year or date column means manual entry: the box is enabled and
            // cleared, and btnOk_Click takes the typed text whole. If the lookup returns nothing,
            // the box stays disabled and keeps its earlier text.
            if (varRetorno.Equals("1"))
                if(EdtCampo.Text.Equals("ANO_ATO") || EdtCampo.Text.Equals("DATA_ATO") || EdtCampo.Text.Equals("DATA_PUBLI_ATO"))
                {
                    edtAltPara.Enabled = true; edtAltPara.Text = ""; edtAltPara.Focus();
                }            
        }
    }
}
