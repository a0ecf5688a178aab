/*
 * Shows the saved filters in a grid and lets the user create, change, delete or pick one, closing
 * with OK when one is picked. The FEhUsuar flag chooses which rows of FILTRO are listed and which
 * type codes new filters get. Create and change both edit the shared FAuxFiltAvanc in
 * frmFilAvancado through filtrou(). salvFiltro then inserts a new filter or updates an existing
 * one, and carrListFilt reloads the grid on that title. Enter, double-click and the OK button all
 * go through btnOk_Click.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;

namespace Folha.forms
{
    public class frmListFilFol : frmDialogo
    {
        /// <summary>
        /// Criteria shared with frmFilAvancado and Filtro.addItemFilt. It is replaced by an empty
        /// instance for a new filter and filled from the saved filter before a change.
        /// </summary>
        private auxFiltAvanc FAuxFiltAvanc;
        public DataGridView listFilt;
        private Button btnAltFilt;
        private Button btnExcFilt;
        private Button btnNovFilt;
        /// <summary>
        /// Title to select on the first load. FEhUsuar picks rows with TIPO_CONSU 'U' when true and
        /// all other rows when false.
        /// </summary>
        private string FTitPadr = "";
        private bool FEhUsuar = false;
        private System.ComponentModel.IContainer components = null;

        public frmListFilFol(auxFiltAvanc auxFiltAvc, string titPadrao, bool ehUsuar)
        {
            InitializeComponent();
            FAuxFiltAvanc = auxFiltAvc;
            FTitPadr = titPadrao;
            FEhUsuar = ehUsuar;
        }
        //////////////////////
        private void carrListFilt(string titFilt)
        {
            // Reloads the grid from FILTRO, sorted by title, and selects titFilt when it is not
            // empty.
            string LSQL = "SELECT TITUL_FILTRO, CHAVE_FILTRO "+
                          "FROM FILTRO ";
            if (FEhUsuar)
              LSQL += "WHERE TIPO_CONSU = 'U' ";
            else
              LSQL += "WHERE TIPO_CONSU <> 'U' ";
            LSQL += "ORDER BY TITUL_FILTRO";

            DataSet LTabelaRes = infoBD.ObjConexao.getDataSet(LSQL, ref infoBD.Conn);

            listFilt.DataSource = LTabelaRes.Tables[0];
            // The key column is hidden, but the change and delete handlers still read it through
            // CurrentRow.Cells["CHAVE_FILTRO"].
            listFilt.Columns["CHAVE_FILTRO"].Visible = false;
            listFilt.Columns["TITUL_FILTRO"].HeaderText = "TITULO DO FILTRO";
            listFilt.Columns["TITUL_FILTRO"].Width = 430;

            LTabelaRes.Dispose();
            LTabelaRes = null;
            // An empty title, as passed after a delete, skips positioning and leaves the grid's
            // default current row.
            if (!titFilt.Equals(""))
                utils.posDGV(listFilt, "TITUL_FILTRO", titFilt);

            // Change, delete and OK need a current row, so they are enabled only when the list has
            // at least one row.
            btnAltFilt.Enabled = listFilt.Rows.Count > 0;
            btnExcFilt.Enabled = listFilt.Rows.Count > 0;
            btnOk.Enabled = listFilt.Rows.Count > 0;
          }
        /////////////////////////
        private void clicEntDGV()
        {
          this.btnOk_Click(this, null);
        }
        //////////////////////////
        private void frmListFilFol_Shown(object sender, EventArgs e)
        {
          // Enter is routed through the base dialog's BefCliEnt hook to the same OK logic used by
          // the button.
          BefCliEnt += clicEntDGV;
          carrListFilt(FTitPadr);
        }
        ///////////////////////
        private bool salvFiltro(String titulFilt, int chavFilt)
        {
            // Returns true only when an insert or update succeeds. A blank or whitespace-only
            // title returns false without any message.
            Boolean salvOk = false;

            if (!titulFilt.Trim().Equals(""))
            {
                Filtro LFiltro = new Filtro();
                LFiltro.RemActEspSalv = false;
                int chavFltSalv = 0;
                Boolean LAltFilt = false;
                Boolean LCanFilt = false;
                // A key of 0 means a new filter. If the title already exists, Yes turns the save
                // into an update of the existing key, and No cancels the save.
                if (chavFilt == 0)
                {
                    if (LFiltro.Existe(titulFilt, ref chavFltSalv))
                    {
                        if (MessageBox.Show("Ja existe um filtro salvo com esse título. Deseja substituir por esse atual?",
                                            "Exemplo Sistemas",
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            LAltFilt = true;
                        else
                            LCanFilt = true;
                    }
                }
                else
                {
                    LAltFilt = true;
                    chavFltSalv = chavFilt;
                }
                if (!LCanFilt)
                  if (LAltFilt)
                  {
                    // The update runs only if a row with this key loads. Its items are rewritten
                    // through addItemFilt with true, and the stored title is not changed.
                    LFiltro.Chave.Value = chavFltSalv;
                    if (LFiltro.setVlrObjChave())
                    {
                      salvOk = true;
                      LFiltro.addItemFilt(chavFltSalv, FAuxFiltAvanc, true);
                      MessageBox.Show("Filtro alterado com sucesso!!!...",
                                      "Exemplo Sistemas",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning);
                    }
                  }
                  else
                  {
                    // A new key comes from the sequence behind LFiltro.Chave. User filters store
                    // 'U'/'U' as the type codes; the others store "0"/"1".
                    chavFltSalv = infoBD.getSequencial(LFiltro.Chave);
                    LFiltro.Chave.Value = chavFltSalv;
                    LFiltro.Titul.Value = titulFilt;
                    if (FEhUsuar)
                    {
                        LFiltro.TpConsul.Value = "U";
                        LFiltro.TpFiltro.Value = "U";
                    }
                    else
                    {
                        LFiltro.TpConsul.Value = "0";
                        LFiltro.TpFiltro.Value = "1";

                    }
                    LFiltro.CampFunc.Value = "|SV.CODIG_VINCU|S.NOMES_SERVI|";
                    LFiltro.CampItem.Value = "";

                    if (LFiltro.inserir())
                    {
                      salvOk = true;
                      LFiltro.addItemFilt(chavFltSalv, FAuxFiltAvanc, false);
                      MessageBox.Show("Filtro incluído com sucesso!!!...",
                                      "Exemplo Sistemas",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning);
                    }
                  }
                LFiltro = null;
            }

            return salvOk;
        }
        //////////////////////
        private Boolean filtrou()
        {
            // Returns true only if the advanced dialog closes with OK. It passes mode "1" for user
            // filters and "2" otherwise, and hides the active-only checkbox and the tabAfast tab
            // before showing.
            Boolean filtrouF = false;
            frmFilAvancado frmFiltav;
            if (!FEhUsuar)
              frmFiltav = new frmFilAvancado(FAuxFiltAvanc, "2", null, false);
            else
              frmFiltav = new frmFilAvancado(FAuxFiltAvanc, "1", null, false);
             frmFiltav.ChBxApenAtiv.Visible = false;
             frmFiltav.tabControl1.TabPages.Remove(frmFiltav.tabAfast);
             if (frmFiltav.ShowDialog() == DialogResult.OK)
               filtrouF = true;
            frmFiltav.Dispose();
            return filtrouF;
        }
        ///////////////////////
        private void btnNovFilt_Click(object sender, EventArgs e)
        {
            // A new filter starts from empty criteria. The title prompt defaults to "CONSULTA",
            // and the answer is upper-cased and passed through Funcoes.RemoveAcento.
            FAuxFiltAvanc = null;
            FAuxFiltAvanc = new auxFiltAvanc();
            if (filtrou())
            {
                string LTitul = "CONSULTA";
                LTitul = Funcoes.RemoveAcento(utils.inputQuery("Informe o título que identificará o filtro", LTitul, false).ToUpper());
                if (salvFiltro(LTitul, 0))
                    carrListFilt(LTitul);
            }
        }
        //////////////////////
        private void btnAltFilt_Click(object sender, EventArgs e)
        {
            // Loads the saved filter of the current row into FAuxFiltAvanc so the advanced dialog
            // opens already filled. The result is then saved under the same title and key.
            int chavFilt = Funcoes.StrToInt(listFilt.CurrentRow.Cells["CHAVE_FILTRO"].Value.ToString());
            Filtro LFiltro = new Filtro();
            LFiltro.Chave.Value = chavFilt.ToString();
            LFiltro.setVlrObjChave();
            frmCampConfgAv.carrFiltSalv(LFiltro, FAuxFiltAvanc);
            LFiltro = null;
            if (filtrou())
                if (salvFiltro(listFilt.CurrentRow.Cells["TITUL_FILTRO"].Value.ToString(), chavFilt))
                    carrListFilt(listFilt.CurrentRow.Cells["TITUL_FILTRO"].Value.ToString());
        }
        ///////////////////////
        private Boolean podExcluir(int chavFilt)
        {
            // Returns false when MODEL_PERSO has a row whose FILTR_MODEL equals the key and is not
            // empty. It queries through the log connection when ConnLog is set.
            Boolean LPodeExcluir = true;
            String LSQL = "SELECT FILTR_MODEL "+
                          "FROM MODEL_PERSO "+
                          "WHERE FILTR_MODEL = '" + chavFilt.ToString() + "'";
            DataSet LTabela = null;
            if (infoBD.ConnLog == null)
              LTabela = infoBD.ObjConexao.getDataSet(LSQL, ref infoBD.Conn);
            else
              LTabela = infoBD.ObjConeLog.getDataSet(LSQL, ref infoBD.ConnLog);
            if (LTabela.Tables[0].Rows.Count > 0)
              if (!LTabela.Tables[0].Rows[0][0].ToString().Equals(""))
                 LPodeExcluir = false;
            LTabela.Dispose();

            return LPodeExcluir;
        }
        /////////////////////////
        private void btnExcFilt_Click(object sender, EventArgs e)
        {
            listFilt.Focus();
            // A key that cannot be parsed becomes 0 before the usage check.
            if (!podExcluir(Funcoes.StrToIntDef(listFilt.CurrentRow.Cells["CHAVE_FILTRO"].Value.ToString(), 0)))
            {
                Funcao.msgErroSimpl("Esse filtro não pode ser excluido, pois foi utilizado nos modelos personalizados");
                return;
            }
            if (MessageBox.Show("Deseja mesmo excluir o Filtro?",
                                "Exemplo Sistemas",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // setVlrObj_DataGridView fills the record from the current grid row before excluir
                // runs. The grid then reloads with no title to select.
                SYRELINClassBD LFiltro = new Filtro();
                utils.setVlrObj_DataGridView(listFilt, ref LFiltro);
                LFiltro.excluir();
                LFiltro = null;
                carrListFilt("");
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The guard matters because Enter and double-click also call this method. Without it,
            // an empty list could close with OK.
            if (!btnOk.Enabled)
              return;

            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void listFilt_DoubleClick(object sender, EventArgs e)
        {
            btnOk_Click(this, null);
        }

        private void frmListFilFol_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOk carries DialogResult.OK. Change and delete start disabled until carrListFilt finds
        /// rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.listFilt = new DataGridView();
            this.btnAltFilt = new Button();
            this.btnExcFilt = new Button();
            this.btnNovFilt = new Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listFilt)).BeginInit();
            this.SuspendLayout();
            // btnOk
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(322, 4);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // btnFechar
            this.btnFechar.Location = new Point(400, 4);
            // panel2
            this.panel2.Location = new Point(4, 353);
            this.panel2.Size = new Size(481, 32);
            // panel1
            this.panel1.Controls.Add(this.btnAltFilt);
            this.panel1.Controls.Add(this.btnExcFilt);
            this.panel1.Controls.Add(this.btnNovFilt);
            this.panel1.Controls.Add(this.listFilt);
            this.panel1.Size = new Size(481, 343);
            // listFilt
            this.listFilt.AllowUserToAddRows = false;
            this.listFilt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listFilt.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listFilt.Location = new Point(4, 2);
            this.listFilt.MultiSelect = false;
            this.listFilt.Name = "listFilt";
            this.listFilt.ReadOnly = true;
            this.listFilt.RowHeadersWidth = 25;
            this.listFilt.ScrollBars = ScrollBars.Vertical;
            this.listFilt.Size = new Size(472, 311);
            this.listFilt.TabIndex = 29;
            this.listFilt.DoubleClick += new EventHandler(this.listFilt_DoubleClick);
            // btnAltFilt
            this.btnAltFilt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAltFilt.Enabled = false;
            this.btnAltFilt.Location = new Point(226, 316);
            this.btnAltFilt.Name = "btnAltFilt";
            this.btnAltFilt.Size = new Size(124, 23);
            this.btnAltFilt.TabIndex = 121;
            this.btnAltFilt.TabStop = false;
            this.btnAltFilt.Text = "&Alterar Atual";
            this.btnAltFilt.UseVisualStyleBackColor = true;
            this.btnAltFilt.Click += new EventHandler(this.btnAltFilt_Click);
            // btnExcFilt
            this.btnExcFilt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnExcFilt.Enabled = false;
            this.btnExcFilt.Location = new Point(351, 316);
            this.btnExcFilt.Name = "btnExcFilt";
            this.btnExcFilt.Size = new Size(124, 23);
            this.btnExcFilt.TabIndex = 120;
            this.btnExcFilt.TabStop = false;
            this.btnExcFilt.Text = "&Excluir Atual";
            this.btnExcFilt.UseVisualStyleBackColor = true;
            this.btnExcFilt.Click += new EventHandler(this.btnExcFilt_Click);
            // btnNovFilt
            this.btnNovFilt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNovFilt.Location = new Point(93, 316);
            this.btnNovFilt.Name = "btnNovFilt";
            this.btnNovFilt.Size = new Size(132, 23);
            this.btnNovFilt.TabIndex = 119;
            this.btnNovFilt.TabStop = false;
            this.btnNovFilt.Text = "&Novo Filtro";
            this.btnNovFilt.UseVisualStyleBackColor = true;
            this.btnNovFilt.Click += new EventHandler(this.btnNovFilt_Click);
            // frmListFilFol
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(489, 389);
            this.Name = "frmListFilFol";
            this.Text = "Listagem dos filtros armazenados";
            this.Load += new EventHandler(this.frmListFilFol_Load);
            this.Shown += new EventHandler(this.frmListFilFol_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listFilt)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
