/*
 * Shows a grid of rows filled by the caller and lets the user act on the current row with Enter, a
 * double click or the Ok button. The grid, the buttons and the filter box are public and most
 * buttons start hidden, so the caller decides which actions exist by filling the grid and making
 * controls visible before showing the form. levAtual picks the action from the caller id passed to
 * the constructor and from which buttons are visible. When the filter button is visible, the Shown
 * handler keeps a copy of the grid's table, and each filter rebuilds the grid's own DataTable from
 * that copy.
 */
#region Directivas, Referências, Espaço de Nomes e Classe
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Folha.classes;
using Componentes.SYRELIN.Bases;

namespace Folha.forms
{
    /// <summary>
    /// Form que exibe uma listagem simples e permite filtro
    /// </summary>
    public class frmConsSimples : Form
    {
        #region Controles
        /// <summary>
        /// Read only, single selection and no add row, so the current row is the only target of
        /// every action below.
        /// </summary>
        public DataGridView listaCons;
        private Panel panel1;
        public Button btnOk;
        public Button btnFechar;
        public Panel panel2;
        public Button btnAjustCPF;
        public Button btnConfig;
        public Button btnExpExcel;
        public TextBox edtFiltr;
        public Button btnFiltr;
        private IContainer components = null;
        #endregion

        #region Private, private Const, public Fields
        /// <summary>
        /// Only index 0 is read, as the config key in btnConfig_Click, so a caller that shows the
        /// Configurar button must pass an array with at least one element.
        /// </summary>
        private string[] FChavExtra;
        /// <summary>
        /// Compared with "frmMigraFolli", "CONF_PENS_DEPEN" and "Tabela3ESocial" to switch
        /// behaviour; any other value gets the generic Ok or button path.
        /// </summary>
        private string FIdQChamou = "0";
        /// <summary>
        /// An empty string skips grid positioning in the Shown handler; a null value would throw
        /// there, since Equals is called on it.
        /// </summary>
        private string FVlrPosic = "0";
        /// <summary>
        /// Unfiltered copy of the grid data, set only in the Shown handler and only when btnFiltr
        /// is visible; btnFiltr_Click reads it without a null check.
        /// </summary>
        private DataTable FTblCons = null;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmConsSimples));
            panel2 = new Panel();
            edtFiltr = new TextBox();
            btnFiltr = new Button();
            btnExpExcel = new Button();
            btnConfig = new Button();
            btnAjustCPF = new Button();
            btnFechar = new Button();
            btnOk = new Button();
            panel1 = new Panel();
            listaCons = new DataGridView();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)listaCons).BeginInit();
            this.SuspendLayout();
            //
            // panel2
            //
            panel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel2.BorderStyle = BorderStyle.FixedSingle;
            panel2.Controls.Add(edtFiltr);
            panel2.Controls.Add(btnFiltr);
            panel2.Controls.Add(btnExpExcel);
            panel2.Controls.Add(btnConfig);
            panel2.Controls.Add(btnAjustCPF);
            panel2.Controls.Add(btnFechar);
            panel2.Controls.Add(btnOk);
            panel2.Location = new Point(7, 364);
            panel2.Margin = new Padding(4);
            panel2.Name = "panel2";
            panel2.Size = new Size(550, 39);
            panel2.TabIndex = 8;
            //
            // edtFiltr
            //
            edtFiltr.CharacterCasing = CharacterCasing.Upper;
            edtFiltr.Location = new Point(11, 6);
            edtFiltr.Margin = new Padding(4);
            edtFiltr.Name = "edtFiltr";
            edtFiltr.Size = new Size(208, 22);
            edtFiltr.TabIndex = 11;
            edtFiltr.Visible = false;
            //
            // btnFiltr
            //
            btnFiltr.Image = (Image)resources.GetObject("btnFiltr.Image");
            btnFiltr.Location = new Point(220, 5);
            btnFiltr.Margin = new Padding(4);
            btnFiltr.Name = "btnFiltr";
            btnFiltr.Size = new Size(30, 27);
            btnFiltr.TabIndex = 12;
            btnFiltr.UseVisualStyleBackColor = true;
            btnFiltr.Visible = false;
            btnFiltr.Click += new EventHandler(btnFiltr_Click);
            //
            // btnExpExcel
            //
            btnExpExcel.Location = new Point(9, 5);
            btnExpExcel.Margin = new Padding(4);
            btnExpExcel.Name = "btnExpExcel";
            btnExpExcel.Size = new Size(121, 28);
            btnExpExcel.TabIndex = 10;
            btnExpExcel.Text = "&Exp. p/ Excel";
            btnExpExcel.UseVisualStyleBackColor = true;
            btnExpExcel.Visible = false;
            btnExpExcel.Click += new EventHandler(btnExpExcel_Click);
            //
            // btnConfig
            //
            btnConfig.Location = new Point(132, 5);
            btnConfig.Margin = new Padding(4);
            btnConfig.Name = "btnConfig";
            btnConfig.Size = new Size(100, 28);
            btnConfig.TabIndex = 9;
            btnConfig.Text = "&Configurar";
            btnConfig.UseVisualStyleBackColor = true;
            btnConfig.Visible = false;
            btnConfig.Click += new EventHandler(btnConfig_Click);
            //
            // btnAjustCPF
            //
            btnAjustCPF.Location = new Point(235, 5);
            btnAjustCPF.Margin = new Padding(4);
            btnAjustCPF.Name = "btnAjustCPF";
            btnAjustCPF.Size = new Size(100, 28);
            btnAjustCPF.TabIndex = 8;
            btnAjustCPF.Text = "&Ajustar";
            btnAjustCPF.UseVisualStyleBackColor = true;
            btnAjustCPF.Visible = false;
            btnAjustCPF.Click += new EventHandler(btnAjustCPF_Click);
            //
            // btnFechar
            //
            btnFechar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnFechar.DialogResult = DialogResult.Cancel;
            btnFechar.Location = new Point(441, 5);
            btnFechar.Margin = new Padding(4);
            btnFechar.Name = "btnFechar";
            btnFechar.Size = new Size(100, 28);
            btnFechar.TabIndex = 1;
            btnFechar.Text = "&Fechar";
            btnFechar.UseVisualStyleBackColor = true;
            //
            // btnOk
            //
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Enabled = false;
            btnOk.Location = new Point(337, 5);
            btnOk.Margin = new Padding(4);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(100, 28);
            btnOk.TabIndex = 0;
            btnOk.Text = "&Ok";
            btnOk.UseVisualStyleBackColor = true;
            //
            // panel1
            //
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(listaCons);
            panel1.Location = new Point(7, 7);
            panel1.Margin = new Padding(4);
            panel1.Name = "panel1";
            panel1.Size = new Size(550, 350);
            panel1.TabIndex = 7;
            //
            // listaCons
            //
            listaCons.AllowUserToAddRows = false;
            listaCons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listaCons.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listaCons.Location = new Point(9, 10);
            listaCons.Margin = new Padding(4);
            listaCons.MultiSelect = false;
            listaCons.Name = "listaCons";
            listaCons.ReadOnly = true;
            listaCons.RowHeadersVisible = false;
            listaCons.RowHeadersWidth = 51;
            listaCons.Size = new Size(531, 329);
            listaCons.TabIndex = 7;
            listaCons.DoubleClick += new EventHandler(ListaConsDoubleClick);
            //
            // frmConsSimples
            //
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(564, 411);
            this.Controls.Add(panel2);
            this.Controls.Add(panel1);
            this.KeyPreview = true;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConsSimples";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Assistente de Consulta Simples";
            this.Shown += new EventHandler(frmConsSimples_Shown);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            ((ISupportInitialize)listaCons).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Ao instanciar, são passados os parâmetros de identificação de chamada
        /// </summary>
        public frmConsSimples(string[] chavExtra, string idQChamou, string vlrPosic)
        {
            // Controls must exist before the fields are set, because callers reach the public
            // controls right after construction.
            InitializeComponent();
            FChavExtra = chavExtra;
            FIdQChamou = idQChamou;
            FVlrPosic = vlrPosic;
        }

        private void levAtual()
        {
            // For this caller the action toggles a blocked flag on the selected row instead of
            // closing the dialog.
            if (FIdQChamou.Equals("frmMigraFolli"))
            {
                string confMsg = "Deseja mesmo ";
                string bloqSQL = "1";
                string resulEdit = "Sim";
                // With an empty grid there is no current row and nothing is changed.
                if (listaCons.CurrentRow == null)
                    return;
                // The CNPJ_FOLHA cell is reduced to digits with Funcao.soNumero before being used
                // as the key of the update.
                string cnpjLocal = Funcao.soNumero(listaCons.CurrentRow.Cells["CNPJ_FOLHA"].Value.ToString());
                // The value to write and the text shown afterwards depend on the current cell: a
                // "SIM" cell (any case) leads to bloqSQL "2" and "Não", any other value to "1" and
                // "Sim".
                if (listaCons.CurrentRow.Cells["BLOQUEADO"].Value.ToString().ToUpper().Equals("SIM"))
                {
                    bloqSQL = "2";
                    confMsg += "desbloquear";
                    resulEdit = "Não";
                }
                else
                {
                    confMsg += "bloquear";
                }
                confMsg += " o órgão " + listaCons.CurrentRow.Cells["ORGAO"].Value.ToString() + "?";

                // Nothing is written unless the user confirms the question built above, for
                // example "Deseja mesmo bloquear o órgão X?".
                if (MessageBox.Show(confMsg, "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Both values go through Funcao.getEncript and have single quotes doubled
                    // before being concatenated into the SQL text.
                    string strSQL = "update cf_mensalidade set BLOQU_MENSA = '" + Funcao.getEncript(bloqSQL).Replace("'", "''") + "' where CNPJ_MENSA = '" + Funcao.getEncript(cnpjLocal).Replace("'", "''") + "'";
                    // The grid cell is changed only when execSQLCtChq reports success, so the grid
                    // keeps showing the stored state on failure.
                    if (frmCadWebMsg.execSQLCtChq(strSQL, "ADMFOLHA.mdb"))
                    {
                        listaCons.CurrentRow.Cells["BLOQUEADO"].Value = resulEdit;
                    }
                    else
                    {
                        Funcao.msgErroSimpl("O campo não foi alterado. Verifique a conexão com a Internet!!!");
                    }
                }
            }
            else
            {
                // btnOk has DialogResult OK from InitializeComponent, so this branch wins unless
                // the caller changed that property; the button fallbacks are reached only then.
                if (btnOk.DialogResult == DialogResult.OK)
                {
                    // Enabled is false on an empty grid (see the Shown handler and the filter),
                    // which keeps Enter from returning OK with no row.
                    if (btnOk.Enabled)
                    {
                        DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                else if (btnAjustCPF.Visible)
                {
                    // Button handlers are called directly with null arguments; neither handler
                    // reads sender or e.
                    btnAjustCPF_Click(null,null);
                }
                else if (btnConfig.Visible)
                {
                    btnConfig_Click(null,null);
                }
            }
        }

        /// <summary>
        /// Trata o Esc (fecha) e o Enter (aciona o registro atual)
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true for Escape and Enter marks the key as handled, so the grid does not
            // also move to the next row on Enter.
            bool retorno = true;
            switch (keyData)
            {
                case Keys.Escape:
                    this.Close();
                    break;

                case Keys.Enter:
                    levAtual();
                    keyData = Keys.None;
                    break;

                // All other keys keep their normal handling.
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }

            return retorno;
        }

        /// <summary>
        /// O duplo clique aciona o registro atual
        /// </summary>
        private void ListaConsDoubleClick(object sender, EventArgs e)
        {
            // The grid is read only from InitializeComponent; if a caller makes it editable, a
            // double click edits a cell instead of acting on the row.
            if (listaCons.ReadOnly)
                levAtual();
        }

        #region Evento Shown do Form
        /// <summary>
        /// Posiciona a grade e guarda a tabela para o filtro quando o Form é mostrado
        /// </summary>
        private void frmConsSimples_Shown(object sender, EventArgs e)
        {
            // Ok starts disabled in InitializeComponent and is enabled here only when the caller
            // filled at least one row.
            btnOk.Enabled = (listaCons.Rows.Count > 0);
            if (!FVlrPosic.Equals(""))
                utils.posDGV(listaCons, 0, FVlrPosic);
            // The copy must be taken after the caller filled the grid, which is why it happens on
            // Shown and not in the constructor.
            if (btnFiltr.Visible)
            {
                FTblCons = utils.getTblDGV(listaCons);
            }
        }
        #endregion

        private void ajustIndiv(string cpf, bool comMsg)
        {
            // An invalid CPF opens no form; the error is shown only when comMsg is true, so bulk
            // runs skip bad rows silently.
            if (Funcao.cpf_cnpjOK(cpf))
            {
                // comMsg is passed on to frmAjustDupCPF, which gets the same flag for its own
                // messages.
                frmAjustDupCPF f1 = new frmAjustDupCPF(cpf, comMsg);
                f1.ShowDialog();
                f1.Dispose();
            }
            else if (comMsg)
            {
                Funcao.msgErroSimpl("CPF inválido!");
            }
        }

        private void btnAjustCPF_Click(object sender, EventArgs e)
        {
            // For this caller the grid is handed to frmDirf.ajustPensDep and the three-option
            // dialog is not shown.
            if (FIdQChamou.Equals("CONF_PENS_DEPEN"))
            {
                frmDirf.ajustPensDep(listaCons);
            }
            else
            {
                frmOpcoes3 f1 = new frmOpcoes3();
                f1.rbOpcao_1.Text = "apenas selecionado";
                f1.rbOpcao_2.Text = "Em massa, perguntando um a um";
                f1.rbOpcao_3.Text = "Em massa todos com campos essenciais OK";
                // Becomes true only on the third option, which is the only case that ends with the
                // summary message.
                bool ajustOk = false;
                if (f1.ShowDialog() == DialogResult.OK)
                {
                    Relatorio ordemRel = new Relatorio();
                    if (f1.rbOpcao_1.Checked)
                    {
                        // Uses the current row, so nothing is done when the grid has no rows.
                        if (listaCons.CurrentRow != null)
                            ajustIndiv(listaCons.CurrentRow.Cells["CPF"].Value.ToString(), true);
                    }
                    else if (f1.rbOpcao_3.Checked)
                    {
                        // Third option: every CPF in a copy of the grid is adjusted without
                        // messages, under a wait indicator started with inicParada and closed with
                        // finalParada.
                        ajustOk = true;
                        utils.inicParada("Aguarde, ajustando diretão...");
                        DataTable tbl = utils.getTblDGV(listaCons);
                        foreach (DataRow row in tbl.Rows)
                        {
                            // Called once per row with the total row count, alongside the wait
                            // indicator.
                            utils.cancParada(tbl.Rows.Count, false);
                            ajustIndiv(row["CPF"].ToString(), false);
                        }
                        tbl.Dispose();
                        utils.finalParada();
                    }
                    else
                    {
                        // Second option: every row is adjusted in turn with messages, so each
                        // valid CPF opens its own adjustment dialog.
                        DataTable tbl = utils.getTblDGV(listaCons);
                        foreach (DataRow row in tbl.Rows)
                        {
                            ajustIndiv(row["CPF"].ToString(), true);
                        }
                        tbl.Dispose();
                    }
                    ordemRel = null;
                }
                f1.Dispose();
                if (ajustOk)
                {
                    MessageBox.Show("Ajuste direto efetuado. Para verificar quais CPFs não possibilitaram o ajuste direto, "
                     + "feche essa Janela e Abra Novamente."
                     , "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Needs a selected row, since its CAMPO cell is part of the config key.
            if (listaCons.CurrentRow == null)
                return;
            frmOpcoes5 f1 = new frmOpcoes5();
            ModelConfig model = new ModelConfig();
            model.ChavModel.Value = FChavExtra[0];
            model.CampModel.Value = listaCons.CurrentRow.Cells["CAMPO"].Value.ToString();
            // When setVlrObjChave returns false no stored config exists and model becomes null,
            // which later decides between insert and update.
            if (!model.setVlrObjChave())
                model = null;

            f1.rbOpcao_1.Text = "Sem configuração (o texto será o mesmo apresentado)";
            f1.rbOpcao_2.Text = "A frase completa com letras maiúsculas";
            f1.rbOpcao_3.Text = "A frase completa com letras minúsculas";
            f1.rbOpcao_4.Text = "Apenas a primeira letra da frase maiúscula";
            f1.rbOpcao_5.Text = "Todas as palavras da frase com a 1ª letra maiúscula";

            // Preselects the stored choice; TpConf "2" to "5" map to options 2 to 5, and any other
            // value leaves the dialog's default.
            if (!Funcao.chavNula(model))
            {
                if (model.TpConf.Value.ToString().Equals("2"))
                    f1.rbOpcao_2.Checked = true;
                else if (model.TpConf.Value.ToString().Equals("3"))
                    f1.rbOpcao_3.Checked = true;
                else if (model.TpConf.Value.ToString().Equals("4"))
                    f1.rbOpcao_4.Checked = true;
                else if (model.TpConf.Value.ToString().Equals("5"))
                    f1.rbOpcao_5.Checked = true;
            }

            if (f1.ShowDialog() == DialogResult.OK)
            {
                // Choosing option 1 writes nothing, so an existing stored config is left as it
                // was.
                if (!f1.rbOpcao_1.Checked)
                {
                    bool insert1 = true;
                    // A new model with the same key is built when none was loaded; insert1 then
                    // selects inserir, otherwise alterar updates the loaded one.
                    if (Funcao.chavNula(model))
                    {
                        model = new ModelConfig();
                        model.ChavModel.Value = FChavExtra[0];
                        model.CampModel.Value = listaCons.CurrentRow.Cells["CAMPO"].Value.ToString();
                    }
                    else
                        insert1 = false;
                    if (f1.rbOpcao_2.Checked)
                        model.TpConf.Value = "2";
                    else if (f1.rbOpcao_3.Checked)
                        model.TpConf.Value = "3";
                    else if (f1.rbOpcao_4.Checked)
                        model.TpConf.Value = "4";
                    else if (f1.rbOpcao_5.Checked)
                        model.TpConf.Value = "5";
                    // UsuarLog is set to 0 before either write.
                    model.ExecBco.UsuarLog = 0;
                    if (insert1)
                        model.inserir();
                    else
                        model.alterar();
                }
            }
            f1.Dispose();
            model = null;
        }
        private void btnExpExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog();
            // Suggests Relacao.xls and offers only .xls files.
            save.FileName = "Relacao.xls";
            save.Filter = "Arquivos XLS|*.xls";
            string nomeArquiv = "";
            if (save.ShowDialog() == DialogResult.OK)
            {
                nomeArquiv = save.FileName;
                // The grid is copied to a DataTable with getTblDGV (second argument true), and
                // that copy is passed to ModelPers.getExcelTbl.
                DataTable tblSaida = utils.getTblDGV(listaCons, true);
                ModelPers.getExcelTbl(tblSaida, nomeArquiv, true, "", true, null);
                tblSaida.Dispose();
            }
            save.Dispose();
            // nomeArquiv stays empty when the save dialog is cancelled, so the open question
            // appears only after an export.
            if (!nomeArquiv.Equals(""))
            {
                if (MessageBox.Show("Deseja abrir o arquivo gerado?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    utils.abreArquiv(nomeArquiv);
                }
            }
        }
        private void btnFiltr_Click(object sender, EventArgs e)
        {
            // Gets the grid's CurrencyManager from its DataSource and ends any pending edit before
            // the rows are replaced.
            CurrencyManager currencyManager1 = (CurrencyManager)BindingContext[listaCons.DataSource];
            currencyManager1.EndCurrentEdit();
            currencyManager1.ResumeBinding();
            currencyManager1.SuspendBinding();
            listaCons.ClearSelection();
            // Defaults to the second column (index 1); only the "Tabela3ESocial" caller may choose
            // index 2 instead.
            int idCol = 1;
            if (!edtFiltr.Text.Equals(""))
            {
                // The column choice is asked only when there is text to search for; an empty
                // filter always restores every row.
                if (FIdQChamou.Equals("Tabela3ESocial"))
                {
                    idCol = -1;
                    frmOpcoes f1 = new frmOpcoes();
                    f1.rbOpcao_1.Text = "Buscar na coluna 2 - " + listaCons.Columns[1].HeaderText;
                    f1.rbOpcao_2.Text = "Buscar na coluna 3 - " + listaCons.Columns[2].HeaderText;
                    if (f1.ShowDialog() == DialogResult.OK)
                    {
                        if (f1.rbOpcao_1.Checked)
                            idCol = 1;
                        else
                            idCol = 2;
                    }
                    f1.Dispose();
                    // Closing the column dialog without Ok leaves idCol at -1 and cancels the
                    // filter before any row is touched.
                    if (idCol == -1)
                        return;
                }
            }
            utils.inicParada("Aguarde, filtrando...");
            btnOk.Enabled = false;
            listaCons.Visible = false;
            DataRow newDRow;
            int tblSizeZero = listaCons.Rows.Count;
            edtFiltr.Text = edtFiltr.Text.Trim();
            string busc = edtFiltr.Text.Trim();


            ((DataTable)listaCons.DataSource).Rows.Clear();
            listaCons.Visible = false;
            // The grid's DataTable was cleared above, so it is refilled from FTblCons; the grid is
            // hidden meanwhile to avoid redrawing per row.
            foreach (DataRow row in FTblCons.Rows)
            {
                string vlrTestar = comum.Funcoes.RemoveAcento(row[idCol].ToString()).ToUpper();
                // The cell is passed through RemoveAcento and upper-cased, and the filter box
                // forces upper case, so the match ignores case: with "ARI" typed, "Maria" becomes
                // "MARIA" and is kept.
                if (vlrTestar.Contains(busc) || edtFiltr.Text.Trim().Equals(""))
                {
                    newDRow = ((DataTable)listaCons.DataSource).NewRow();
                    // Copies by column position and as strings, so the grid table must have the
                    // same column order as FTblCons.
                    for (int i1 = 0; i1 < FTblCons.Columns.Count; i1++)
                        newDRow[i1] = row[i1].ToString();
                    ((DataTable)listaCons.DataSource).Rows.Add(newDRow);
                }
            }
            listaCons.Visible = true;
            utils.finalParada();
            // Enables Ok from the rows left after filtering.
            btnOk.Enabled = (listaCons.Rows.Count > 0);
        }
    }
}
#endregion
