/*
 * Dialog that lets the user pick pay competences (month/year, plus an optional "13/year") for one
 * exercise year and previews the payroll sheets those choices select. carrCpts fills the three
 * quadrimester lists, and carrFolhas turns the checked items into a quoted list. That list is
 * substituted into the caller's WHERE clause, the query runs, and the grouped result is bound to
 * listFolhas. FEHEmMassa suppresses carrFolhas while many items change at once, so the query runs
 * once after the batch. When the "TCM_Period" variable is set, the lists are locked to that period
 * and everything is pre-checked.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using comum;
using Folha.classes;
using Componentes.SYRELIN.Bases;

namespace Folha.forms
{
    /// <summary>
    /// Months 1–4 go to lista1, 5–8 to lista2 and 9–12 to lista3; the "13/year" item, when present,
    /// is always appended to lista3.
    /// </summary>
    public class frmCompets : frmDialogo
    {
        /// <summary>
        /// WHERE fragment supplied by the caller; its "_COMPETENCIAS_" token is replaced by the
        /// quoted competence list built in carrFolhas.
        /// </summary>
        private string FwherFolh;
        private bool FAddCpt13 = false;
        /// <summary>
        /// While true, carrFolhas returns immediately. Each checkbox change raises ItemChecked, so
        /// bulk updates set this first and then call carrFolhas once at the end.
        /// </summary>
        private bool FEHEmMassa = false;
        public ListView lista1;
        private ColumnHeader colQuad1;
        public ListView lista3;
        private ColumnHeader col3Quad;
        public ListView lista2;
        private ColumnHeader col2Quad;
        private CheckBox chBxTodos;
        private Label label1;
        public NumericUpDown edtExercicio;
        public DataGridView listFolhas;
        private GroupBox groupBox1;
        /// <summary>
        /// Necessária variável de design.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmCompets(int Exerc, bool addCpt13, string wherFolh)
        {
            InitializeComponent();
            edtExercicio.Value = Exerc;
            FAddCpt13 = addCpt13;
            FwherFolh = wherFolh;
            // The year editor is locked when PerdaSalar.formTaAberto("frmTcm") returns true;
            // edtExercicio_ValueChanged then ignores value changes.
            edtExercicio.Enabled = !PerdaSalar.formTaAberto("frmTcm");
        }

        private void frmCompets_Shown(object sender, EventArgs e)
        {
            carrCpts(true);
        }

        private void carrCpts(bool ehInicio)
        {
            lista1.Items.Clear();
            lista2.Items.Clear();
            lista3.Items.Clear();

            // Dates are built day-first ("dd/MM/yyyy"), so the default range covers the whole
            // selected year.
            DateTime inicAno = Funcoes.StrToDate("01/01/" + edtExercicio.Value.ToString());
            DateTime fimAno = Funcoes.StrToDate("31/12/" + edtExercicio.Value.ToString());

            bool verificPerio = false;
            string ultCompet = frmPrincipal.UltCpt;

            if (ehInicio)
            {
                // Veriricando se foi chamado de alguma função específica em massa:
                string varPeriod = classes.infoBD.frmPrin.getVlrVar("TCM_Period");
                // A value here is read as "start-end", split at the first "-". If there is no "-"
                // (pos ≤ 0), FEHEmMassa stays true and carrFolhas does nothing until a later
                // handler clears it.
                if (varPeriod != null)
                {
                    FEHEmMassa = true;
                    chBxTodos.Checked = true;
                    int pos = varPeriod.IndexOf("-");
                    if (pos > 0)
                    {
                        inicAno = Funcoes.StrToDate(varPeriod.Remove(pos));
                        fimAno = Funcoes.StrToDate(varPeriod.Substring(pos + 1));
                        edtExercicio.Value = fimAno.Year;
                        verificPerio = true;
                        ultCompet = fimAno.ToString("MM/yyyy");
                    }
                }
            }

            for (; inicAno <= fimAno; inicAno = inicAno.AddMonths(1))
            {
                // Months after the last competence are skipped. With ultCompet "03/2024" and year
                // 2024, only 01/2024–03/2024 are added, all to lista1.
                if (inicAno <= Funcoes.StrToDate("01/" + ultCompet))
                {//inicAno debe ser menor o igual que ultCompet
                    ListViewItem list = new ListViewItem(inicAno.ToString("MM/yyyy"));
                    if (inicAno.Month < 5)
                        lista1.Items.Add(list);
                    else if (inicAno.Month < 9)
                        lista2.Items.Add(list);
                    else
                        lista3.Items.Add(list);
                    // Checked is set after Add, so the item raises ItemChecked as a list member;
                    // callers that need one reload set FEHEmMassa beforehand.
                    list.Checked = chBxTodos.Checked;
                }
            }

            if (FAddCpt13)
            {
                ListViewItem list = new ListViewItem("13/" + edtExercicio.Value.ToString());
                list.Checked = chBxTodos.Checked;
                lista3.Items.Add(list);
            }

            // Habilitando componentes:
            lista1.Enabled = lista1.Items.Count > 0 && !verificPerio;
            lista2.Enabled = lista2.Items.Count > 0 && !verificPerio;
            lista3.Enabled = lista3.Items.Count > 0 && !verificPerio;

            if (verificPerio)
            {
                // Setting Minimum and Maximum to the current value pins the year to the period's
                // end year.
                edtExercicio.Minimum = edtExercicio.Value;
                edtExercicio.Maximum = edtExercicio.Value;
                chBxTodos.Checked = true;
                // Programmatic Checked changes don't raise Click, so the handler is called
                // directly to check every item and load the sheets.
                chBxTodos_Click(null, null);
                edtExercicio.Focus();
            }
        }

        private void chBxTodos_Click(object sender, EventArgs e)
        {
            // The flag stops each of the many ItemChecked events from re-querying; one carrFolhas
            // call follows.
            FEHEmMassa = true;
            utils.checkListView(lista1, chBxTodos.Checked);
            utils.checkListView(lista2, chBxTodos.Checked);
            utils.checkListView(lista3, chBxTodos.Checked);
            FEHEmMassa = false;
            carrFolhas();
        }

        private void edtExercicio_ValueChanged(object sender, EventArgs e)
        {
            if (!edtExercicio.Enabled) return;

            FEHEmMassa = true;
            carrCpts(false);
            FEHEmMassa = false;
            carrFolhas();
        }

        private void carrFolhas()
        {
            if (FEHEmMassa) return;
            // Each checked value is appended as X + "','", so values A and B give "'A','B','".
            // Trimming the last two characters leaves "'A','B'". With nothing appended the string
            // stays "'" (length 1), which takes the else branch.
            string WAfolhas = "'";
            bool verifiCpt12 = false;
            bool verifiCpt13 = false;
            for (int x = 0; x < lista1.Items.Count; x++)
                if (lista1.Items[x].Checked)
                    WAfolhas += Funcao.soNumero(lista1.Items[x].Text) + "','";
            for (int x = 0; x < lista2.Items.Count; x++)
                if (lista2.Items[x].Checked)
                    WAfolhas += Funcao.soNumero(lista2.Items[x].Text) + "','";
            for (int x = 0; x < lista3.Items.Count; x++)
                if (lista3.Items[x].Checked)
                {
                    // "12" and "13" are tested separately: the 12th month stays in the list, while
                    // the 13th only sets a flag and adds nothing to it.
                    if (lista3.Items[x].Text.StartsWith("12"))
                        verifiCpt12 = true;
                    if (lista3.Items[x].Text.StartsWith("13"))
                        verifiCpt13 = true;
                    else
                        WAfolhas += Funcao.soNumero(lista3.Items[x].Text) + "','";
                }
            if (WAfolhas.Length > 3)
                WAfolhas = WAfolhas.Remove(WAfolhas.Length - 2);
            else
            {
                // With no months checked and no 13th, the grid columns are cleared and no query
                // runs. With only the 13th, the list becomes "'12<year>'" so the December sheets
                // can be matched.
                if (!verifiCpt13)
                {
                    listFolhas.Columns.Clear();
                    return;
                }
                else
                    WAfolhas = "'12" + edtExercicio.Value.ToString() + "'";
            }

            utils.inicParada("Aguarde, carregando as folhas...");
            string WAcamposExtras = "";
            // Extra columns are selected only when the caller's filter mentions them; the same
            // list is reused in GROUP BY, so each distinct combination appears once.
            if (FwherFolh.Contains("COMPE_CONTA"))
                WAcamposExtras += "F.COMPE_CONTA, ";
            if (FwherFolh.Contains("COMPE_GFIP"))
                WAcamposExtras += "F.COMPE_GFIP, ";
            WAcamposExtras += "F.MES_FOLHA, F.TITUL_FOLHA";

            string WAsql = "select " + WAcamposExtras + " from ITENS_RESUMO IT join RESUMO_FOLHA RF on " +
                    "IT.CODIG_RESUM = RF.CODIG_RESUM join SERVI_VINCU SV on " +
                    "RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on " +
                    "SV.CODIG_SERVI = S.CODIG_SERVI join SETOR ST on " +
                    "RF.SETOR_SERVI = ST.CODIG_SETOR join SECAO SC on " +
                    "SV.SECAO_SERVI = SC.CODIG_SECAO join SECRETARIA SEC on " +
                    "RF.EMPRE_SERVI = SEC.CODIG_SECRE join TIPO_EVENTO TP on " +
                    "IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where " + FwherFolh.Replace("_COMPETENCIAS_", WAfolhas);
            // Without the 13th, type '3' sheets are excluded. With the 13th but no "'12" in the
            // list, an OR clause adds type '3' sheets for month 12. When only the 13th is checked,
            // the result is limited to type '3'.
            if (!verifiCpt13)
                WAsql += " and F.TIPO_FOLHA <> '3'";
            else if (!WAfolhas.Contains("'12"))
                WAsql += " or (F.TIPO_FOLHA = '3' and F.MES_FOLHA = '12" + edtExercicio.Value.ToString() + "')";
            else if (!verifiCpt12)
                WAsql += " and F.TIPO_FOLHA = '3'";

            WAsql += " group by " + WAcamposExtras + " order by F.MES_FOLHA";

            DataSet rstDados = infoBD.ObjConexao.getDataSet(WAsql, ref infoBD.Conn);
            // Names are pipe-delimited so Contains matches whole column names only.
            string WAnomeCamposData = "|MES_FOLHA|";
            if (Funcoes.columExist(rstDados.Tables[0], "COMPE_CONTA"))
                WAnomeCamposData += "COMPE_CONTA|";
            if (Funcoes.columExist(rstDados.Tables[0], "COMPE_GFIP"))
                WAnomeCamposData += "COMPE_GFIP|";

            foreach (DataRow rstRow in rstDados.Tables[0].Rows)
            {
                utils.cancParada(rstDados.Tables[0].Rows.Count, false);
                // A "/" is inserted after the second character of each competence column, so a
                // value of 122023 is shown as 12/2023.
                for (int x = 0; x < rstDados.Tables[0].Columns.Count; x++)
                    if (WAnomeCamposData.Contains("|" + rstDados.Tables[0].Columns[x].ColumnName + "|"))
                        rstRow[rstDados.Tables[0].Columns[x].ColumnName] =
                            rstRow[rstDados.Tables[0].Columns[x].ColumnName].ToString().Insert(2, "/");
            }

            // The grid columns are generated from the DataTable, so headers and widths can only be
            // set after binding.
            listFolhas.DataSource = rstDados.Tables[0];
            listFolhas.Columns["TITUL_FOLHA"].HeaderText = "Título da folha";
            listFolhas.Columns["TITUL_FOLHA"].Width = 350;
            listFolhas.Columns["MES_FOLHA"].HeaderText = "Cpt da Folha";
            listFolhas.Columns["MES_FOLHA"].Width = 55;
            if (Funcoes.columExist(rstDados.Tables[0], "COMPE_CONTA"))
            {
                listFolhas.Columns["COMPE_CONTA"].HeaderText = "Utilizando Cpt Contábil";
                listFolhas.Columns["COMPE_CONTA"].Width = 55;
            }
            if (Funcoes.columExist(rstDados.Tables[0], "COMPE_GFIP"))
            {
                listFolhas.Columns["COMPE_GFIP"].HeaderText = "Utilizando Cpt GFIP";
                listFolhas.Columns["COMPE_GFIP"].Width = 55;
            }
            rstDados.Dispose();
            // All rows are selected to show that every listed sheet takes part; the CellClick and
            // KeyDown handlers keep that selection from being changed.
            if (listFolhas.Rows.Count > 0)
                listFolhas.SelectAll();
            utils.finalParada();
        }

        private void lista1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Shared ItemChecked handler for all three lists.
            carrFolhas();
        }

        private void listFolhas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (listFolhas.Rows.Count > 0)
                listFolhas.SelectAll();
        }

        private void listFolhas_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when Dispose is called explicitly (disposing true) and
            // the designer created it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lista1 = new System.Windows.Forms.ListView();
            this.colQuad1 = new System.Windows.Forms.ColumnHeader();
            this.lista2 = new System.Windows.Forms.ListView();
            this.col2Quad = new System.Windows.Forms.ColumnHeader();
            this.lista3 = new System.Windows.Forms.ListView();
            this.col3Quad = new System.Windows.Forms.ColumnHeader();
            this.chBxTodos = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.edtExercicio = new System.Windows.Forms.NumericUpDown();
            this.listFolhas = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtExercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFolhas)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(321, 5);
            this.btnOk.Margin = new System.Windows.Forms.Padding(5);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(422, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(5, 519);
            this.panel2.Margin = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(525, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.chBxTodos);
            this.panel1.Controls.Add(this.edtExercicio);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lista3);
            this.panel1.Controls.Add(this.lista2);
            this.panel1.Controls.Add(this.lista1);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(525, 507);
            // 
            // lista1
            // 
            this.lista1.CheckBoxes = true;
            this.lista1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colQuad1});
            this.lista1.FullRowSelect = true;
            this.lista1.Location = new System.Drawing.Point(9, 45);
            this.lista1.Margin = new System.Windows.Forms.Padding(4);
            this.lista1.Name = "lista1";
            this.lista1.Size = new System.Drawing.Size(169, 163);
            this.lista1.TabIndex = 2;
            this.lista1.UseCompatibleStateImageBehavior = false;
            this.lista1.View = System.Windows.Forms.View.Details;
            this.lista1.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lista1_ItemChecked);
            // 
            // colQuad1
            // 
            this.colQuad1.Text = "1º Quadrimestre";
            this.colQuad1.Width = 120;
            // 
            // lista2
            // 
            this.lista2.CheckBoxes = true;
            this.lista2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col2Quad});
            this.lista2.FullRowSelect = true;
            this.lista2.Location = new System.Drawing.Point(177, 45);
            this.lista2.Margin = new System.Windows.Forms.Padding(4);
            this.lista2.Name = "lista2";
            this.lista2.Size = new System.Drawing.Size(169, 163);
            this.lista2.TabIndex = 3;
            this.lista2.UseCompatibleStateImageBehavior = false;
            this.lista2.View = System.Windows.Forms.View.Details;
            this.lista2.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lista1_ItemChecked);
            // 
            // col2Quad
            // 
            this.col2Quad.Text = "2º Quadrimestre";
            this.col2Quad.Width = 120;
            // 
            // lista3
            // 
            this.lista3.CheckBoxes = true;
            this.lista3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col3Quad});
            this.lista3.FullRowSelect = true;
            this.lista3.Location = new System.Drawing.Point(346, 45);
            this.lista3.Margin = new System.Windows.Forms.Padding(4);
            this.lista3.Name = "lista3";
            this.lista3.Size = new System.Drawing.Size(169, 163);
            this.lista3.TabIndex = 4;
            this.lista3.UseCompatibleStateImageBehavior = false;
            this.lista3.View = System.Windows.Forms.View.Details;
            this.lista3.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lista1_ItemChecked);
            // 
            // col3Quad
            // 
            this.col3Quad.Text = "3º Quadrimestre";
            this.col3Quad.Width = 120;
            // 
            // chBxTodos
            // 
            this.chBxTodos.Location = new System.Drawing.Point(21, 211);
            this.chBxTodos.Margin = new System.Windows.Forms.Padding(4);
            this.chBxTodos.Name = "chBxTodos";
            this.chBxTodos.Size = new System.Drawing.Size(134, 28);
            this.chBxTodos.TabIndex = 4;
            this.chBxTodos.Text = "Todas";
            this.chBxTodos.UseVisualStyleBackColor = true;
            this.chBxTodos.Click += new System.EventHandler(this.chBxTodos_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 14);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(158, 21);
            this.label1.TabIndex = 5;
            this.label1.Text = "Informe o exercício:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtExercicio
            // 
            this.edtExercicio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edtExercicio.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtExercicio.ForeColor = System.Drawing.Color.Black;
            this.edtExercicio.Location = new System.Drawing.Point(165, 8);
            this.edtExercicio.Margin = new System.Windows.Forms.Padding(4);
            this.edtExercicio.Maximum = new decimal(new int[] {
            2075,
            0,
            0,
            0});
            this.edtExercicio.Minimum = new decimal(new int[] {
            1975,
            0,
            0,
            0});
            this.edtExercicio.Name = "edtExercicio";
            this.edtExercicio.Size = new System.Drawing.Size(76, 27);
            this.edtExercicio.TabIndex = 27;
            this.edtExercicio.TabStop = false;
            this.edtExercicio.Value = new decimal(new int[] {
            2007,
            0,
            0,
            0});
            this.edtExercicio.ValueChanged += new System.EventHandler(this.edtExercicio_ValueChanged);
            // 
            // listFolhas
            // 
            this.listFolhas.AllowUserToAddRows = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.listFolhas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.listFolhas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listFolhas.GridColor = System.Drawing.Color.Blue;
            this.listFolhas.Location = new System.Drawing.Point(0, 20);
            this.listFolhas.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.listFolhas.Name = "listFolhas";
            this.listFolhas.ReadOnly = true;
            this.listFolhas.RowHeadersWidth = 25;
            this.listFolhas.Size = new System.Drawing.Size(504, 238);
            this.listFolhas.TabIndex = 29;
            this.listFolhas.TabStop = false;
            this.listFolhas.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listFolhas_CellClick);
            this.listFolhas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listFolhas_KeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listFolhas);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(9, 235);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(506, 262);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Todas as Folhas que serão utilizadas na seleção acima:";
            // 
            // frmCompets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 562);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "frmCompets";
            this.Text = "Selecione a(s) competência(s)";
            this.Shown += new System.EventHandler(this.frmCompets_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtExercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFolhas)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
