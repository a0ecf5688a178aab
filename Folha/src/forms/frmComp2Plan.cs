/*
 * Compares two tables by a key column and returns, in TblRet, the rows of table 1 whose key is
 * found (or not found) in table 2, optionally with one column copied from table 2. Tables come
 * from CSV files, spreadsheets, or XML held in memory by frmPrin. The Shown handler decides the
 * mode through FEhMemor. The locate buttons, or Shown in memory mode, fill the key combos by
 * loading each table once just to read its column names. btnOk_Click then reloads both tables from
 * the same sources, validates the chosen keys, optionally pads CPF keys, and scans table 1 row by
 * row against table 2.
 */
using comum;
using Folha.classes;
using static Folha.classes.infoBD;
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace Folha.forms
{
    /// <summary>
    /// Dialog that compares two tables by a chosen key column, from two files or from two tables
    /// held in memory, and returns in TblRet the rows of table 1 that do or do not appear in table
    /// 2.
    /// </summary>
    public class frmComp2Plan : frmDialogo
    {
        /// <summary>
        /// Result of the comparison, set only when both key columns exist. It has every column of
        /// table 1, plus the extra column if one was chosen.
        /// </summary>
        public DataTable TblRet = null;
        /// <summary>
        /// Set to true only in the Shown handler, when table 1's XML in memory is non-empty, and
        /// never reset. It switches both the column listing and the loading in btnOk_Click from
        /// files to memory.
        /// </summary>
        bool FEhMemor = false;

        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnLocArq1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox edtArq1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnLocArq2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtArq2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.RadioButton rbRet_NaoConsta;
        private System.Windows.Forms.RadioButton rbRet_Consta;
        private System.Windows.Forms.Label lblIdServ;
        private System.Windows.Forms.ComboBox CbColunExtra;
        private System.Windows.Forms.ComboBox cbChavArq1;
        private System.Windows.Forms.ComboBox cbChavArq2;

        public frmComp2Plan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The extension check ignores case: "a.csv" and "A.CSV" both count.
        /// </summary>
        private bool ehCSV(string nomArq)
        {
            return (nomArq.ToUpper().EndsWith(".CSV"));
        }

        /// <summary>
        /// Loads a table only to list its column names in cb, after a placeholder at index 0, so
        /// item i (i &gt;= 1) is column i - 1. The source is memory when the name is a memory
        /// title, then CSV by extension, else a spreadsheet. If the load returns null, cb holds
        /// just the placeholder.
        /// </summary>
        private void addCpoChave(string nomXLS, System.Windows.Forms.ComboBox cb)
        {
            utils.inicParada("Aguarde, buscando as colunas...");

            cb.Items.Clear();
            cb.Items.Add("<<<Vazio>>>");

            System.Data.DataTable TblExcel = null;
            DataSet ds = null;

            // In-memory tables are named by their titles ("TblCompar1", "TblCompar2") instead of a
            // file path.
            if (nomXLS.Equals(getTitTblMemor("1")) || nomXLS.Equals(getTitTblMemor("2")))
            {
                int inVezes = 0;
                // inVezes is passed by ref and not read afterwards here.
                ds = Funcoes.getDsXML(frmPrin.getXMLMemor(nomXLS, ref inVezes));
                TblExcel = ds.Tables[0];
            }
            else
                if (ehCSV(nomXLS))
                TblExcel = Funcoes.getTblCsv(nomXLS, ';');
            else
                TblExcel = ModelPers.getColTblExcel(nomXLS);

            if (TblExcel != null)
            {
                for (int i = 0; i < TblExcel.Columns.Count; i++)
                    cb.Items.Add(TblExcel.Columns[i].ColumnName);
            }
            // Selecting index 0 leaves the placeholder chosen, so btnOk_Click rejects the combo
            // until the user picks a real column.
            cb.SelectedIndex = 0;
            if (TblExcel != null)
                TblExcel.Dispose();
            TblExcel = null;

            if (ds != null)
                ds.Dispose();

            utils.finalParada();
        }

        /// <summary>
        /// Only an accepted dialog changes the path and the key list. Cancelling keeps the previous
        /// selection.
        /// </summary>
        private void btnLocArq1_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                edtArq1.Text = OpenFileDialog1.FileName;
                addCpoChave(edtArq1.Text, cbChavArq1);
            }
            OpenFileDialog1.Dispose();
        }

        /// <summary>
        /// The extra-column list is built from cbChavArq2's items, so it must be filled after
        /// addCpoChave has refreshed that combo.
        /// </summary>
        private void btnLocArq2_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Cleared first so columns of a previously chosen file do not remain in the list.
                CbColunExtra.Items.Clear();
                CbColunExtra.Items.Add("<<<Nenhuma>>>");
                edtArq2.Text = OpenFileDialog1.FileName;
                addCpoChave(edtArq2.Text, cbChavArq2);

                // Starts at 1 to skip the "<<<Vazio>>>" placeholder. Index 0 of CbColunExtra stays
                // "<<<Nenhuma>>>", so SelectedIndex > 0 means a real column.
                for(int i = 1; i < cbChavArq2.Items.Count;i++)
                    CbColunExtra.Items.Add(cbChavArq2.Items[i].ToString());

                CbColunExtra.SelectedIndex = 0;
            }
            OpenFileDialog1.Dispose();
        }

        /// <summary>
        /// Left-pads the result of soNumero with zeros to 11 characters, e.g. "1234567" becomes
        /// "00001234567". Longer values are returned unchanged.
        /// </summary>
        public static string getCPFAjust(string cpf)
        {
            string sRet = Componentes.SYRELIN.Bases.Funcao.soNumero(cpf);
            if (sRet.Length < 11)
                sRet = sRet.PadLeft(11, '0');

            return sRet;
        }

        /// <summary>
        /// Runs in a fixed order: validate paths and keys, ask how to open spreadsheets, load table
        /// 1 then table 2, check that both key columns exist, then build TblRet. The tables are
        /// reloaded here and do not reuse the load done for the combos. On a missing column the
        /// dialog stays open, so the user can change selections and retry.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // In memory mode the text boxes hold labels, not paths, so the file check is skipped.
            if (!FEhMemor)
            {
                if (!System.IO.File.Exists(edtArq1.Text))
                {
                    MessageBox.Show("Arquivo excel 1 inválido. Verifique...", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    edtArq1.Focus();
                    return;
                }

                if (!System.IO.File.Exists(edtArq2.Text))
                {
                    MessageBox.Show("Arquivo excel 2 inválido. Verifique...", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    edtArq2.Focus();
                    return;
                }
            }

            // Index 0 is the placeholder and -1 means nothing is selected, so both are rejected.
            if (cbChavArq1.SelectedIndex <= 0)
            {
                MessageBox.Show("Campo chave do arquivo 1 inválido. Verifique...", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cbChavArq1.Focus();
                return;
            }

            if (cbChavArq2.SelectedIndex <= 0)
            {
                MessageBox.Show("Campo chave do arquivo 2 inválido. Verifique...", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cbChavArq2.Focus();
                return;
            }

            // Defaults to true. It only matters for a non-CSV file, where it chooses between
            // getTblExcel and getTblExcelByOleDB.
            Boolean bFlUsExcelAplic = true;

            // Asked only when at least one input is a spreadsheet. CSV files are always read with
            // ';' as the separator.
            if (!FEhMemor)
                if ((!ehCSV(edtArq1.Text)) || (!ehCSV(edtArq2.Text)))
                    bFlUsExcelAplic = MessageBox.Show("Utilizar o aplicativo Excel para abrir a planilha?\n" +
                                                           "(Se clicar no sim e as datas ficarem com formato numérico, favor repetir a operação, clicando no Não)", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

            // cErro is passed by ref to the OleDB reader for each file, and cleared between the
            // two loads.
            string cErro = "";

            DataTable TblExcel1 = null;
            DataSet ds = null;
            int inVezes = 0;

            if (FEhMemor)
            {
                ds = Funcoes.getDsXML(frmPrin.getXMLMemor(getTitTblMemor("1"), ref inVezes));
                TblExcel1 = ds.Tables[0];
            }
            else
                if (ehCSV(edtArq1.Text))
                TblExcel1 = Funcoes.getTblCsv(edtArq1.Text, ';');
            else
                if(bFlUsExcelAplic)
                TblExcel1 = ModelPers.getTblExcel(edtArq1.Text);
            else
                TblExcel1 = ModelPers.getTblExcelByOleDB(edtArq1.Text, ref cErro);

            cErro = "";

            DataTable TblExcel2 = null;
            DataSet ds2 = null;

            if (FEhMemor)
            {
                ds2 = Funcoes.getDsXML(frmPrin.getXMLMemor(getTitTblMemor("2"), ref inVezes));
                TblExcel2 = ds2.Tables[0];
            }
            else
                if (ehCSV(edtArq2.Text))
                TblExcel2 = Funcoes.getTblCsv(edtArq2.Text, ';');
            else
                if (bFlUsExcelAplic)
                TblExcel2 = ModelPers.getTblExcel(edtArq2.Text);
            else
                TblExcel2 = ModelPers.getTblExcelByOleDB(edtArq2.Text, ref cErro);

            // Checks the names typed or selected in the combos against the freshly loaded tables,
            // since a file may have changed since its columns were listed.
            bool bRet1 = Funcoes.columExist(TblExcel1, cbChavArq1.Text);
            bool bRet2 = Funcoes.columExist(TblExcel2, cbChavArq2.Text);

            if (bRet1 && bRet2)
            {
                // Disabled while the comparison runs, and re-enabled before the dialog closes.
                btnOk.Enabled = false;

                // Columns are added by name only, so every column is a string and values are
                // copied with ToString.
                TblRet = new System.Data.DataTable();

                for (int i = 0; i < TblExcel1.Columns.Count; i++)
                    TblRet.Columns.Add(TblExcel1.Columns[i].ColumnName);

                // Stays "" when no extra column is chosen, and the per-row copy below tests this
                // to skip the extra value.
                string cColExtra = "";
                Boolean bFlMostExtra = false;

                if (CbColunExtra.SelectedIndex > 0)
                {
                    cColExtra = CbColunExtra.Text;

                    // If the extra column's name already exists in the result, it is renamed so
                    // that Columns.Add does not throw a DuplicateNameException.
                    if (Funcoes.columExist(TblRet, cColExtra))
                        cColExtra = "COLUNA_EXTRA";

                    TblRet.Columns.Add(cColExtra);

                    // Button2 makes No the default. The question is asked only when an extra
                    // column was chosen, so bFlMostExtra can be true only then.
                    if(MessageBox.Show("Deseja lançar mesmo os critérios não atendidos(se clicar em sim, deixa o campo coluna extra vazio, se não encontrar)?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        bFlMostExtra = true;
                }

                Boolean bAjusCPF = false;
                DataRow Rw, Rw1;

                // A "CPF" in either key column name makes both key columns get padded. Table 2 is
                // rewritten in full first, so the lookups below see padded keys.
                if ((cbChavArq1.Text.ToUpper().Contains("CPF")) || (cbChavArq2.Text.ToUpper().Contains("CPF")))
                {
                    bAjusCPF = true;

                    utils.inicParada("AGUARDE, removendo as máscaras dos CPFs...");
                    foreach (DataRow RwAux in TblExcel2.Rows)
                    {
                        utils.cancParada(TblExcel2.Rows.Count, false);
                        RwAux[cbChavArq2.Text] = getCPFAjust(RwAux[cbChavArq2.Text].ToString());
                    }
                    utils.finalParada();
                }

                utils.inicParada("AGUARDE, comparando os arquivos...");
                Rw1 = null;

                foreach (DataRow RwAux in TblExcel1.Rows)
                {
                    utils.cancParada(TblExcel1.Rows.Count, false);

                    // Table 1 keys are normalised here, inside the loop, just before the lookup,
                    // so both sides are compared in the same 11-character form. This writes back
                    // into the loaded table.
                    if (bAjusCPF)
                        RwAux[cbChavArq1.Text] = getCPFAjust(RwAux[cbChavArq1.Text].ToString());

                    // The lookup is by string: the table 1 key is converted with ToString and
                    // searched in table 2's key column.
                    Rw1 = utils.getLinhaTBL(TblExcel2, cbChavArq2.Text, RwAux[cbChavArq1.Text].ToString());

                    // In "Consta" mode a row is kept when its key is found in table 2, otherwise
                    // when it is not. bFlMostExtra keeps every row of table 1 either way.
                    if ((rbRet_Consta.Checked && (Rw1 != null)) || ((!rbRet_Consta.Checked) && (Rw1 == null)) || (bFlMostExtra))
                    {
                        Rw = TblRet.NewRow();

                        // TblRet's columns were created with the same names, in the same order, as
                        // table 1, so copying by name fills every column.
                        for (int j = 0; j < TblExcel1.Columns.Count; j++)
                            Rw[TblExcel1.Columns[j].ColumnName] = RwAux[TblExcel1.Columns[j].ColumnName].ToString();

                        // The value is read from table 2 under CbColunExtra.Text, the original
                        // name, but written under cColExtra, which may have become "COLUNA_EXTRA".
                        // In NaoConsta mode without bFlMostExtra, the kept rows are unmatched, so
                        // their extra column is never assigned and stays DBNull.
                        if ((Rw1 != null) && (!cColExtra.Equals("")))
                        {
                            if (Rw1 != null)
                                Rw[cColExtra] = Rw1[CbColunExtra.Text].ToString();
                        }
                        else
                            if (bFlMostExtra)
                        {
                            // When the key column name contains DESCR_TIPEV, an unmatched row gets
                            // its own key in the extra column instead of an empty value.
                            if (cbChavArq1.Text.Contains("DESCR_TIPEV"))
                                Rw[cColExtra] = RwAux[cbChavArq1.Text].ToString();
                            else
                                Rw[cColExtra] = "";
                        }

                        TblRet.Rows.Add(Rw);
                    }

                    Rw1 = null;
                }

                // OK is set only after a full comparison, so the caller reads TblRet only in that
                // case.
                this.DialogResult = DialogResult.OK;
                // Closes the progress display opened before the comparison loop.
                utils.finalParada();
                btnOk.Enabled = true;
                Close();
            }
            else
            {
                if (!bRet1)
                    MessageBox.Show("A coluna chave do arquivo 1 não foi encontrada. Verifique...", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                if (!bRet2)
                    MessageBox.Show("A coluna chave do arquivo 2 não foi encontrada. Verifique...", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The loaded tables are released whether or not a result was built. TblRet holds its
            // own string copies, so it is unaffected.
            TblExcel1.Dispose();
            TblExcel2.Dispose();

            if (ds != null)
                ds.Dispose();

            if (ds2 != null)
                ds2.Dispose();
        }

        /// <summary>
        /// Builds the memory names, e.g. "1" gives "TblCompar1". The same strings are keys for
        /// frmPrin.getXMLMemor and the values addCpoChave compares to detect memory mode.
        /// </summary>
        public static string getTitTblMemor(string idxTbl)
        {
            return "TblCompar" + idxTbl;
        }

        /// <summary>
        /// In memory mode the file buttons are hidden and all three combos are filled at once, so
        /// no file selection is needed before OK.
        /// </summary>
        private void frmComp2Plan_Shown(object sender, EventArgs e)
        {
            int inVezes = 0;

            // Only table 1's XML is checked here. After that, both tables and the extra-column
            // list are read from memory.
            if (!frmPrin.getXMLMemor(getTitTblMemor("1"), ref inVezes).Equals(""))
            {
                FEhMemor = true;
                edtArq1.Text = "Tabela 1 na memória";
                edtArq2.Text = "Tabela 2 na memória";
                btnLocArq1.Visible = false;
                btnLocArq2.Visible = false;
                addCpoChave(getTitTblMemor("1"), cbChavArq1);
                addCpoChave(getTitTblMemor("2"), cbChavArq2);
                // Filled by addCpoChave, so index 0 here is "<<<Vazio>>>". The SelectedIndex > 0
                // test still treats it as no extra column.
                addCpoChave(getTitTblMemor("2"), CbColunExtra);
            }
         }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls. btnOk, btnFechar, panel1 and panel2 are not declared in this
        /// class and come from frmDialogo. Only btnOk is wired to a handler here, and rbRet_Consta
        /// starts checked, so "Consta" mode is the default.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComp2Plan));
            this.label9 = new System.Windows.Forms.Label();
            this.edtArq1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnLocArq1 = new System.Windows.Forms.Button();
            this.btnLocArq2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.edtArq2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.rbRet_NaoConsta = new System.Windows.Forms.RadioButton();
            this.rbRet_Consta = new System.Windows.Forms.RadioButton();
            this.lblIdServ = new System.Windows.Forms.Label();
            this.CbColunExtra = new System.Windows.Forms.ComboBox();
            this.cbChavArq1 = new System.Windows.Forms.ComboBox();
            this.cbChavArq2 = new System.Windows.Forms.ComboBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(464, 5);
            this.btnOk.Margin = new System.Windows.Forms.Padding(5);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(564, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(5, 367);
            this.panel2.Margin = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(668, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbChavArq2);
            this.panel1.Controls.Add(this.cbChavArq1);
            this.panel1.Controls.Add(this.lblIdServ);
            this.panel1.Controls.Add(this.CbColunExtra);
            this.panel1.Controls.Add(this.groupBox10);
            this.panel1.Controls.Add(this.btnLocArq2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtArq2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnLocArq1);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.edtArq1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(668, 355);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 87);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(442, 21);
            this.label9.TabIndex = 165;
            this.label9.Text = "Título da coluna chave do 1º arquivo que será comparada:";
            // 
            // edtArq1
            // 
            this.edtArq1.Location = new System.Drawing.Point(22, 39);
            this.edtArq1.Margin = new System.Windows.Forms.Padding(4);
            this.edtArq1.Name = "edtArq1";
            this.edtArq1.Size = new System.Drawing.Size(630, 27);
            this.edtArq1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 17);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(161, 21);
            this.label3.TabIndex = 166;
            this.label3.Text = "1º Arquivo do Excel:";
            // 
            // btnLocArq1
            // 
            this.btnLocArq1.Image = ((System.Drawing.Image)(resources.GetObject("btnLocArq1.Image")));
            this.btnLocArq1.Location = new System.Drawing.Point(625, 40);
            this.btnLocArq1.Margin = new System.Windows.Forms.Padding(4);
            this.btnLocArq1.Name = "btnLocArq1";
            this.btnLocArq1.Size = new System.Drawing.Size(27, 25);
            this.btnLocArq1.TabIndex = 168;
            this.btnLocArq1.UseVisualStyleBackColor = true;
            this.btnLocArq1.Click += new System.EventHandler(this.btnLocArq1_Click);
            // 
            // btnLocArq2
            // 
            this.btnLocArq2.Image = ((System.Drawing.Image)(resources.GetObject("btnLocArq2.Image")));
            this.btnLocArq2.Location = new System.Drawing.Point(622, 147);
            this.btnLocArq2.Margin = new System.Windows.Forms.Padding(4);
            this.btnLocArq2.Name = "btnLocArq2";
            this.btnLocArq2.Size = new System.Drawing.Size(27, 25);
            this.btnLocArq2.TabIndex = 173;
            this.btnLocArq2.UseVisualStyleBackColor = true;
            this.btnLocArq2.Click += new System.EventHandler(this.btnLocArq2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 192);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(442, 21);
            this.label1.TabIndex = 170;
            this.label1.Text = "Título da coluna chave do 2º arquivo que será comparada:";
            // 
            // edtArq2
            // 
            this.edtArq2.Location = new System.Drawing.Point(19, 146);
            this.edtArq2.Margin = new System.Windows.Forms.Padding(4);
            this.edtArq2.Name = "edtArq2";
            this.edtArq2.Size = new System.Drawing.Size(630, 27);
            this.edtArq2.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 124);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 21);
            this.label2.TabIndex = 171;
            this.label2.Text = "2º Arquivo do Excel:";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.rbRet_NaoConsta);
            this.groupBox10.Controls.Add(this.rbRet_Consta);
            this.groupBox10.Location = new System.Drawing.Point(23, 284);
            this.groupBox10.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox10.Size = new System.Drawing.Size(626, 51);
            this.groupBox10.TabIndex = 5;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Tipo do retorno da consulta:";
            // 
            // rbRet_NaoConsta
            // 
            this.rbRet_NaoConsta.AutoSize = true;
            this.rbRet_NaoConsta.Location = new System.Drawing.Point(302, 20);
            this.rbRet_NaoConsta.Margin = new System.Windows.Forms.Padding(4);
            this.rbRet_NaoConsta.Name = "rbRet_NaoConsta";
            this.rbRet_NaoConsta.Size = new System.Drawing.Size(322, 25);
            this.rbRet_NaoConsta.TabIndex = 1;
            this.rbRet_NaoConsta.Text = "Linhas que não constam nos 2 arquivos";
            this.rbRet_NaoConsta.UseVisualStyleBackColor = true;
            // 
            // rbRet_Consta
            // 
            this.rbRet_Consta.AutoSize = true;
            this.rbRet_Consta.Checked = true;
            this.rbRet_Consta.Location = new System.Drawing.Point(12, 20);
            this.rbRet_Consta.Margin = new System.Windows.Forms.Padding(4);
            this.rbRet_Consta.Name = "rbRet_Consta";
            this.rbRet_Consta.Size = new System.Drawing.Size(290, 25);
            this.rbRet_Consta.TabIndex = 0;
            this.rbRet_Consta.TabStop = true;
            this.rbRet_Consta.Text = "Linhas que constam nos 2 arquivos";
            this.rbRet_Consta.UseVisualStyleBackColor = true;
            // 
            // lblIdServ
            // 
            this.lblIdServ.AutoSize = true;
            this.lblIdServ.Location = new System.Drawing.Point(21, 242);
            this.lblIdServ.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIdServ.Name = "lblIdServ";
            this.lblIdServ.Size = new System.Drawing.Size(368, 21);
            this.lblIdServ.TabIndex = 176;
            this.lblIdServ.Text = "Coluna do 2º arquivo que será adicionada ao 1º:";
            // 
            // CbColunExtra
            // 
            this.CbColunExtra.FormattingEnabled = true;
            this.CbColunExtra.Location = new System.Drawing.Point(395, 235);
            this.CbColunExtra.Margin = new System.Windows.Forms.Padding(4);
            this.CbColunExtra.Name = "CbColunExtra";
            this.CbColunExtra.Size = new System.Drawing.Size(251, 27);
            this.CbColunExtra.TabIndex = 4;
            // 
            // cbChavArq1
            // 
            this.cbChavArq1.FormattingEnabled = true;
            this.cbChavArq1.Location = new System.Drawing.Point(464, 80);
            this.cbChavArq1.Margin = new System.Windows.Forms.Padding(4);
            this.cbChavArq1.Name = "cbChavArq1";
            this.cbChavArq1.Size = new System.Drawing.Size(188, 27);
            this.cbChavArq1.TabIndex = 1;
            // 
            // cbChavArq2
            // 
            this.cbChavArq2.FormattingEnabled = true;
            this.cbChavArq2.Location = new System.Drawing.Point(463, 184);
            this.cbChavArq2.Margin = new System.Windows.Forms.Padding(4);
            this.cbChavArq2.Name = "cbChavArq2";
            this.cbChavArq2.Size = new System.Drawing.Size(188, 27);
            this.cbChavArq2.TabIndex = 3;
            // 
            // frmComp2Plan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 410);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "frmComp2Plan";
            this.Text = "Linhas repetidas em 2 arquivos do MS -Excel";
            this.Shown += new System.EventHandler(this.frmComp2Plan_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
