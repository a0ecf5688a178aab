/*
 * Shows the INSS contribution bands and lets the user add, edit or delete them, refresh them from
 * a web server, and maintain the institution's RAT rate, FAP and employer percentage. Each band
 * change goes through frmCadInss or Inss.excluir, then clears the cached "teto_inss" value and
 * FUltcomp before atuLista rebuilds the grid. atuLista also sets the title by calling getTetoINSS,
 * so the ceiling is recomputed right after the cache is cleared. getTetoINSS, getRAT and getFAP
 * are static, so other code can call them without opening the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows;
using Folha.classes;

namespace Folha.forms
{
	public class frmInss : frmDialogo
	{
        /// <summary>
        /// Holds the start date, as DateTime.ToString text, of the first row atuLista reads, which
        /// is the newest table. An empty value tells atuLista to capture it again;
        /// ListaCellFormatting paints rows with this date blue.
        /// </summary>
        string FUltcomp = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView lista;
        private System.Windows.Forms.Button btnAlterar;
        private System.Windows.Forms.Button btnExcFx;
        private System.Windows.Forms.Button btnNovFx;
        private System.Windows.Forms.Button btnAttServWEB;
        private System.Windows.Forms.Button btnInssPatronal;
        private System.Windows.Forms.Button btnManFAP;
        private System.Windows.Forms.Button btnManRAT;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        private void InitializeComponent()
        {
            this.lista = new System.Windows.Forms.DataGridView();
            this.btnAlterar = new System.Windows.Forms.Button();
            this.btnExcFx = new System.Windows.Forms.Button();
            this.btnNovFx = new System.Windows.Forms.Button();
            this.btnAttServWEB = new System.Windows.Forms.Button();
            this.btnInssPatronal = new System.Windows.Forms.Button();
            this.btnManFAP = new System.Windows.Forms.Button();
            this.btnManRAT = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lista)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(224, -11);
            this.btnOk.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnOk.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(328, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAlterar);
            this.panel2.Controls.Add(this.btnExcFx);
            this.panel2.Controls.Add(this.btnNovFx);
            this.panel2.Location = new System.Drawing.Point(5, 416);
            this.panel2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.panel2.Size = new System.Drawing.Size(434, 38);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnNovFx, 0);
            this.panel2.Controls.SetChildIndex(this.btnExcFx, 0);
            this.panel2.Controls.SetChildIndex(this.btnAlterar, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnManRAT);
            this.panel1.Controls.Add(this.btnManFAP);
            this.panel1.Controls.Add(this.btnInssPatronal);
            this.panel1.Controls.Add(this.btnAttServWEB);
            this.panel1.Controls.Add(this.lista);
            this.panel1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.panel1.Size = new System.Drawing.Size(434, 403);
            // 
            // lista
            // 
            this.lista.AllowUserToAddRows = false;
            this.lista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lista.Location = new System.Drawing.Point(9, 10);
            this.lista.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lista.MultiSelect = false;
            this.lista.Name = "lista";
            this.lista.ReadOnly = true;
            this.lista.RowHeadersWidth = 25;
            this.lista.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lista.Size = new System.Drawing.Size(414, 302);
            this.lista.TabIndex = 9;
            this.lista.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ListaCellFormatting);
            // 
            // btnAlterar
            // 
            this.btnAlterar.Location = new System.Drawing.Point(132, 5);
            this.btnAlterar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnAlterar.Name = "btnAlterar";
            this.btnAlterar.Size = new System.Drawing.Size(100, 27);
            this.btnAlterar.TabIndex = 19;
            this.btnAlterar.Text = "Alterar";
            this.btnAlterar.UseVisualStyleBackColor = true;
            this.btnAlterar.Click += new System.EventHandler(this.btnAlterar_Click);
            // 
            // btnExcFx
            // 
            this.btnExcFx.Location = new System.Drawing.Point(234, 5);
            this.btnExcFx.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnExcFx.Name = "btnExcFx";
            this.btnExcFx.Size = new System.Drawing.Size(93, 27);
            this.btnExcFx.TabIndex = 18;
            this.btnExcFx.Text = "Excluir";
            this.btnExcFx.UseVisualStyleBackColor = true;
            this.btnExcFx.Click += new System.EventHandler(this.btnExcFx_Click);
            // 
            // btnNovFx
            // 
            this.btnNovFx.Location = new System.Drawing.Point(30, 5);
            this.btnNovFx.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnNovFx.Name = "btnNovFx";
            this.btnNovFx.Size = new System.Drawing.Size(102, 27);
            this.btnNovFx.TabIndex = 17;
            this.btnNovFx.Text = "Nova Faixa";
            this.btnNovFx.UseVisualStyleBackColor = true;
            this.btnNovFx.Click += new System.EventHandler(this.btnNovFx_Click);
            // 
            // btnAttServWEB
            // 
            this.btnAttServWEB.Location = new System.Drawing.Point(107, 365);
            this.btnAttServWEB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnAttServWEB.Name = "btnAttServWEB";
            this.btnAttServWEB.Size = new System.Drawing.Size(318, 27);
            this.btnAttServWEB.TabIndex = 10;
            this.btnAttServWEB.Text = "Atualizar diretamente do Servidor WEB";
            this.btnAttServWEB.UseVisualStyleBackColor = true;
            this.btnAttServWEB.Click += new System.EventHandler(this.btnAttServWEB_Click);
            // 
            // btnInssPatronal
            // 
            this.btnInssPatronal.Location = new System.Drawing.Point(30, 368);
            this.btnInssPatronal.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnInssPatronal.Name = "btnInssPatronal";
            this.btnInssPatronal.Size = new System.Drawing.Size(150, 27);
            this.btnInssPatronal.TabIndex = 11;
            this.btnInssPatronal.Text = "INSS Patronal";
            this.btnInssPatronal.UseVisualStyleBackColor = true;
            this.btnInssPatronal.Visible = false;
            this.btnInssPatronal.Click += new System.EventHandler(this.btnInssPatronal_Click);
            // 
            // btnManFAP
            // 
            this.btnManFAP.Location = new System.Drawing.Point(246, 325);
            this.btnManFAP.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnManFAP.Name = "btnManFAP";
            this.btnManFAP.Size = new System.Drawing.Size(177, 27);
            this.btnManFAP.TabIndex = 16;
            this.btnManFAP.Text = "Manutenção FAP";
            this.btnManFAP.UseVisualStyleBackColor = true;
            this.btnManFAP.Click += new System.EventHandler(this.btnManFAP_Click);
            // 
            // btnManRAT
            // 
            this.btnManRAT.Location = new System.Drawing.Point(18, 325);
            this.btnManRAT.Margin = new System.Windows.Forms.Padding(4);
            this.btnManRAT.Name = "btnManRAT";
            this.btnManRAT.Size = new System.Drawing.Size(214, 27);
            this.btnManRAT.TabIndex = 17;
            this.btnManRAT.Text = "Manutenção Alíq. RAT";
            this.btnManRAT.UseVisualStyleBackColor = true;
            this.btnManRAT.Click += new System.EventHandler(this.btnManRAT_Click);
            // 
            // frmInss
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 458);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "frmInss";
            this.Text = "Tabelas do INSS";
            this.Shown += new System.EventHandler(this.FrmInssShown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lista)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region "------ EVENTOS E MODULOS ------"

        #region "--------- FUNÇÕES ---------"

        public frmInss()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With DateTime.MinValue, returns the contribution owed at the current ceiling, cached
        /// under "teto_inss". With a real date, returns the raw LIMIT_INSS of the table in force
        /// before that date, and this value is never cached. The cache is read only in the MinValue
        /// case.
        /// </summary>
        public static double getTetoINSS(DateTime dtAux)
        {
            double xRetu = 0;
            string xAux = null;

            if (dtAux == DateTime.MinValue) xAux = infoBD.frmPrin.getVlrVar("teto_inss");
            if (xAux == null) xAux = "";

            xRetu = comum.Funcoes.StrToCurr(xAux);

            if (xRetu == 0)
            {
                EventFixo xEvFix = new EventFixo();
                string xWher = "";

                string xSql = "select * from INSS I";

                // Only strictly earlier start dates qualify, and the descending order puts the
                // latest qualifying start date first with its highest limit on top.
                if (dtAux != DateTime.MinValue)
                {
                    xWher = " where INICI_INSS < '" + xEvFix.ExecBco.getFormDatSQL(dtAux) + "'";
                }

                DataSet xds = infoBD.ObjConexao.getDataSet(xSql + xWher + " order by I.INICI_INSS desc, I.LIMIT_INSS desc", ref infoBD.Conn);

                // When no table starts before the date, it falls back to ascending order: the
                // earliest start date with its highest limit.
                if (xds.Tables[0].Rows.Count == 0)
                {
                    xds.Dispose();
                    xds = infoBD.ObjConexao.getDataSet(xSql + " order by I.INICI_INSS, I.LIMIT_INSS desc", ref infoBD.Conn);
                }

                double xLimite = comum.Funcoes.StrToCurr(xds.Tables[0].Rows[0]["LIMIT_INSS"].ToString());

                // For the current ceiling, the limit is run through Evento.calcINSS for the
                // competence MM/yyyy of that table's start date. The Evento is given an empty
                // vinculo and an empty event table, so the limit is its only input.
                if (dtAux == DateTime.MinValue)
                {
                    string xAAAAMM = comum.Funcoes.StrToDate(xds.Tables[0].Rows[0]["INICI_INSS"].ToString()).ToString("MM/yyyy");

                    ServiVincul xVinc = new ServiVincul();
                    xEvFix.Vincul = xVinc;
                    xEvFix.TblComEvt = new DataTable();

                    global::Folha.classes.Evento ev = new global::Folha.classes.Evento(xAAAAMM, 0, xEvFix, null);
                    xRetu = ev.calcINSS(xLimite);
                    xVinc = null;
                    ev = null;

                    infoBD.frmPrin.setVlrVar("teto_inss", xRetu.ToString());
                }
                else
                 xRetu = xLimite;

                xEvFix = null;
            }

            return xRetu;
        }

        /// <summary>
        /// Rows arrive newest table first, with bands in ascending limit order inside each table. A
        /// band's DE is the previous band's ATE plus 0.01 when both share a start date. Example:
        /// limits 1000 and 2000 in the same table give the second band a DE of 1000.01, while the
        /// first band of each table starts at 0,00.
        /// </summary>
        private void atuLista()
        {
            string xSql = "select * from INSS I order by I.INICI_INSS desc, I.LIMIT_INSS";

            DataSet xds = infoBD.ObjConexao.getDataSet(xSql, ref infoBD.Conn);

            lista.Columns.Clear();

            DataTable xdt = new DataTable();

            xdt.Columns.Add("DE");
            xdt.Columns.Add("ATE", typeof(double));
            xdt.Columns.Add("TAXA", typeof(double));
            xdt.Columns.Add("COMP.", typeof(DateTime));

            DataRow xrow;

            double xAte = 0, xPerc = 0, xAux, xAux2;

            DateTime xComp = DateTime.MinValue;

            xAux = 0;
            xPerc = 0;

            foreach (DataRow xr in xds.Tables[0].Rows)
            {
                xrow = xdt.NewRow();

                double.TryParse(xr["LIMIT_INSS"].ToString(), out xAux);
                double.TryParse(xr["PERCE_INSS"].ToString(), out xAux2);

                if (xComp == DateTime.MinValue || xComp != comum.Funcoes.StrToDate(xr["INICI_INSS"].ToString()))
                    xrow["DE"] = "0,00";
                else
                 xrow["DE"] = (xAte + 0.01).ToString("n");
                
                // ATE and TAXA are typed double columns, so the strings are converted back to
                // numbers on assignment. The "n" format on the ATE column then applies to them.
                xrow["ATE"] = xAux.ToString();
                xrow["TAXA"] = xAux2.ToString();
                xrow["COMP."] = comum.Funcoes.StrToDate(xr["INICI_INSS"].ToString()).ToString();

                // Only the first row sets this, which is the newest start date because of the
                // ORDER BY.
                if (FUltcomp.Equals(""))
                 FUltcomp = comum.Funcoes.StrToDate(xr["INICI_INSS"].ToString()).ToString();

                xAte = xAux;
                xPerc = xAux2;
                xComp = comum.Funcoes.StrToDate(xr["INICI_INSS"].ToString());

                xdt.Rows.Add(xrow);
            }

            // Calls getTetoINSS here so the title shows the cached ceiling, or a freshly computed
            // one after a band change has removed the cache entry.
            this.Text = "Tabelas do INSS (Teto: " + getTetoINSS(DateTime.MinValue).ToString("n") + ")";

            lista.DataSource = xdt;

            lista.Columns["DE"].Width = 080;
            lista.Columns["DE"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lista.Columns["ATE"].Width = 080;
            lista.Columns["ATE"].DefaultCellStyle.Format = "n";
            lista.Columns["ATE"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lista.Columns["TAXA"].Width = 050;
            lista.Columns["TAXA"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lista.Columns["COMP."].HeaderText = "DESDE";
            lista.Columns["COMP."].Width = 060;
            lista.Columns["COMP."].DefaultCellStyle.Format = "MM/yyyy";
            lista.Columns["COMP."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //Libera a memoria
            xds.Dispose();
            xds = null;
            xdt = null;
        }

        /// <summary>
        /// A stored RAT of zero or less, including a missing one, is reported as 1.
        /// </summary>
        public static int getRAT(int chavInsti)
        {
            Rat xRat = new Rat();
            int xRetu = xRat.getRat(chavInsti);

            xRat = null;

            if (xRetu <= 0) xRetu = 1;

            //Retorna
            return xRetu;
        }

        /// <summary>
        /// Same fallback as getRAT: a FAP of zero or less for the institution and date becomes 1.
        /// </summary>
        public static double getFAP(int chavInsti, DateTime data)
        {
            Fap xFap = new Fap();
            double xRetu = xFap.getFAP(chavInsti, data);

            xFap = null;

            if (xRetu <= 0) xRetu = 1;

            //Retorna
            return xRetu;
        }

        #endregion

        #region "-------- EVENTOS DE CONTROLES --------"

        void FrmInssShown(object sender, EventArgs e)
        {
            atuLista();
        }

        /// <summary>
        /// Compares the DateTime cell's ToString with FUltcomp, which was built the same way. Only
        /// rows from the newest table match, and the whole row turns blue.
        /// </summary>
        void ListaCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (lista.Columns[e.ColumnIndex].Name.ToUpper() == "COMP." && e.Value != null)
                if (e.Value.ToString().Equals(FUltcomp))
                    lista.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
        }

        /// <summary>
        /// The new Inss is empty and is opened in insert mode. The grid and the ceiling cache are
        /// refreshed only when the dialog reports a change.
        /// </summary>
        void btnNovFx_Click(object sender, EventArgs e)
        {
            lista.Focus();

            Inss xInss = new Inss();

            frmCadInss frm = new frmCadInss();
            frm.Objeto = xInss;
            frm.TpAbert = Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir;
            frm.ShowDialog();
            frm.Dispose();

            if (frm.HouvAlter)
            {
                FUltcomp = "";
                infoBD.frmPrin.remVlrVar("teto_inss");
                atuLista();
            }

            frm = null;
            xInss = null;
        }

        /// <summary>
        /// The grid shows no key column, so the record is found again from ATE, COMP. and TAXA
        /// through setVlrObjChave. If that lookup fails, an error message is shown instead of
        /// opening the dialog.
        /// </summary>
        void btnAlterar_Click(object sender, EventArgs e)
        {
            lista.Focus();

            Inss xInss = new Inss();
            // The record is located from the selected row's limit, start date and rate; with an
            // empty grid there is no current row and nothing is done.
            if (lista.CurrentRow == null) return;
            xInss.Limite.Value = lista.CurrentRow.Cells["ATE"].Value.ToString();
            xInss.DatInicio.Value = lista.CurrentRow.Cells["COMP."].Value.ToString();
            xInss.Percent.Value = lista.CurrentRow.Cells["TAXA"].Value.ToString();

            if (xInss.setVlrObjChave())
            {
                frmCadInss frm = new frmCadInss();
                frm.Objeto = xInss;
                frm.TpAbert = Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpAlterar;
                frm.ShowDialog();
                frm.Dispose();

                if (frm.HouvAlter)
                {
                    FUltcomp = "";
                    infoBD.frmPrin.remVlrVar("teto_inss");
                    atuLista();
                }

                frm = null;
            }
            else
             MessageBox.Show("Erro ao localizar o registro!!!");

            xInss = null;
        }

        /// <summary>
        /// Uses the same three-cell lookup as btnAlterar_Click, after a Yes/No prompt whose default
        /// button is No. A successful delete resets FUltcomp and the ceiling cache and reloads the
        /// grid.
        /// </summary>
        void btnExcFx_Click(object sender, EventArgs e)
        {
            lista.Focus();

            if (lista.CurrentRow == null) return;

            if (MessageBox.Show("Deseja mesmo excluir a Faixa selecionada?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Inss xInss = new Inss();
                xInss.Limite.Value = lista.CurrentRow.Cells["ATE"].Value.ToString();
                xInss.DatInicio.Value = lista.CurrentRow.Cells["COMP."].Value.ToString();
                xInss.Percent.Value = lista.CurrentRow.Cells["TAXA"].Value.ToString();

                if (xInss.setVlrObjChave())
                {
                    xInss.excluir();
                    FUltcomp = "";
                    infoBD.frmPrin.remVlrVar("teto_inss");
                    atuLista();
                }
                else
                 MessageBox.Show("Erro ao localizar o registro!!!");

                xInss = null;
            }
        }

        /// <summary>
        /// Only reloads the grid when attTblWEB returns true.
        /// </summary>
        void btnAttServWEB_Click(object sender, EventArgs e)
        {
            if (Inss.attTblWEB("", true))
             this.atuLista();
        }

        /// <summary>
        /// Handler for a button that InitializeComponent hides. It prefills the prompt with the
        /// stored INSS_PATRON value, or "21" by default. Values under 20 are rejected, and so is
        /// text that does not parse, because TryParse leaves xPerc at 0.
        /// </summary>
        void btnInssPatronal_Click(object sender, EventArgs e)
        {
            string xAux = utils.getCfgExtra("INSS_PATRON", -1, "21");
            xAux = utils.inputQuery("Informe o novo valor do INSS Patronal", xAux, false);

            if (!xAux.Equals(""))
            {
                double xPerc = 0;
                double.TryParse(xAux, out xPerc);

                if (xPerc < 20)
                 MessageBox.Show("INSS Patronal inválido!!!");
                else
                 utils.setCfgExtra("INSS_PATRON", -1, xPerc.ToString());
            }
        }

        void edtFAP_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        void btnManFAP_Click(object sender, EventArgs e)
        {
            frmFap xFrm = new frmFap();
            xFrm.ShowDialog();
            xFrm.Dispose();
        }

        /// <summary>
        /// The institution code comes from INSTITUICAO only when the table holds exactly one row.
        /// Otherwise Instituicao.Consultar is used, and nothing happens if it yields no key.
        /// </summary>
        void btnManRAT_Click(object sender, EventArgs e)
        {
            string xAux = "";

            DataSet xds = infoBD.ObjConexao.getDataSet("select CODIG_INSTI from INSTITUICAO", ref infoBD.Conn);

            if (xds.Tables[0].Rows.Count == 1)
             xAux = xds.Tables[0].Rows[0][0].ToString();

            xds.Dispose();

            if (xAux.Equals("")) //Caso ainda nao tenha sido capturada a chaveInsti
            {
                Instituicao xIns = new Instituicao();
                xIns.Consultar("");
                if (!Componentes.SYRELIN.Bases.Funcao.chavNula(xIns))
                 xAux = xIns.Chave.Value.ToString();
                xIns = null;
            }

            if (!xAux.Equals(""))
            {
                string xPerc = getRAT(comum.Funcoes.StrToInt(xAux)).ToString();
                string xNova = utils.inputQuery("Informe o novo valor da Alíquota RAT da Instituição:", xPerc, false);

                // Nothing is saved unless the new value converts to a positive integer and differs
                // from the rate shown. Because getRAT reports missing rates as 1, entering 1 for
                // an institution with no stored rate saves nothing.
                if (comum.Funcoes.StrToInt(xNova) > 0)
                    if (!xPerc.Equals(xNova))
                    {
                        Rat xRat = new Rat();
                        xRat.ChavInsti.Value = xAux;
                        // Whether a row already exists for the institution chooses between alterar
                        // and inserir. Valor is assigned after this lookup, so both branches save
                        // the value the user typed.
                        bool xIsAlter = xRat.setVlrObjChave();//verifica se ja existe,caso exita é alterar.

                        xRat.Valor.Value = xNova;

                        if (xIsAlter)
                            xRat.alterar();
                        else
                            xRat.inserir();

                        xRat = null;
                    }
            }
        }

        #endregion

        #endregion
    }
}
