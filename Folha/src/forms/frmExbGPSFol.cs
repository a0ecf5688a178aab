/*
 * Shows the GPS slips of one payroll run in a read-only grid and lets the user record a payment,
 * delete a slip or print one. On Load the list builder queries the GPS table by the run key and
 * resolves each slip's link and unit names. It also loads the run to get the competence and due
 * date, then binds a new DataTable to the grid. The payment, delete and print handlers all work
 * from the grid's current row, including its hidden key columns, so they rely on the list having
 * been built. A payment updates the current row in place, a delete rebuilds the whole list, and a
 * print sends that one row to a report helper.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;

namespace Folha.forms
{
    /// <summary>
    /// Lists the GPS slips of one payroll run and lets the user record payment, delete or print the
    /// selected slip.
    /// </summary>
    public class frmExbGPSFol : frmDialogo
    {
        private DataGridView lista;
        private Button btnExcGPS;
        private Button BtnImpGuia;
        /// <summary>
        /// Key of the payroll run, set only by the constructor. It filters the query, loads the run
        /// for competence and due date, and is the first of the four values that identify a slip
        /// when saving or deleting.
        /// </summary>
        int FChavFol = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only keeps the payroll key. The list is loaded when the form loads.
        /// </summary>
        public frmExbGPSFol(int chavFol)
        {
            InitializeComponent();

            FChavFol = chavFol;

        }

        /// <summary>
        /// Builds a separate display table rather than binding the query result, because the link
        /// name, unit name, competence and formatted dates come from other records. It runs between
        /// inicParada and finalParada, which show and then close the wait message.
        /// </summary>
        private void carrLista()
        {
            classes.utils.inicParada("AGUARDE, atualizando a Listagem...");

            String sql = "select * from GPS where CHAVE_FOLHA = '" + FChavFol + "'";

            DataSet ds = classes.infoBD.ObjConexao.getDataSet(sql, ref classes.infoBD.Conn);

            string strComp = "";
            DateTime dteVcto = DateTime.MinValue;
            // The run is loaded once per call, outside the loop, to read its type, competence and
            // title.
            Folha folAux = new Folha();
            folAux.Chave.Value = FChavFol;
            folAux.setVlrObjChave();
            // Competence and due date come from the payroll run, not the slip, so every row shows
            // the same COMPET and VCTO. The flag is true when the run's type is "3".
            GPS.setCompDTGPS(folAux.Tipo.Value.ToString().Equals("3"), folAux.Compet.Value.ToString(), ref strComp, ref dteVcto);
            this.Text = "GPS  -  " + folAux.Titulo.Value.ToString();

            folAux = null;

            DataTable dt = new DataTable();
            // Only the three amount columns are typed double, so only they accept the "n" format
            // set below. VCTO and DATA_PGTO are string columns holding dd/MM/yyyy text, not dates.
            dt.Columns.Add("COMPET"); dt.Columns.Add("VCTO"); dt.Columns.Add("VALOR", typeof(double)); dt.Columns.Add("VALOR_JUROS", typeof(double));
            dt.Columns.Add("VALOR_PAGO", typeof(double));
            dt.Columns.Add("TIPO"); dt.Columns.Add("TIPO_GPS"); dt.Columns.Add("VINCU_GPS"); dt.Columns.Add("VINCULO");
            dt.Columns.Add("CHAVE_CODIG"); dt.Columns.Add("UNIDADE"); dt.Columns.Add("DATA_PGTO");
            DataRow row;

            UnidControl unidC; UnidOrcam unidO; Setor setAux;
            foreach (DataRow rowGPS in ds.Tables[0].Rows)
            {
                row = dt.NewRow();
                row["COMPET"] = strComp;
                row["VCTO"] = dteVcto.ToString("dd/MM/yyyy");
                row["VALOR"] = rowGPS["VALOR_LIQUI"].ToString();
                // A blank interest cannot go into the double column, so it becomes zero. This also
                // changes the source row.
                if (rowGPS["VALOR_JUROS"].ToString().Equals(""))
                    rowGPS["VALOR_JUROS"] = "0,00";
                row["VALOR_JUROS"] = rowGPS["VALOR_JUROS"].ToString();
                row["TIPO_GPS"] = rowGPS["TIPO_GPS"].ToString();
                row["VINCU_GPS"] = rowGPS["VINCU_GPS"].ToString();

                //Pegar o vinculo (setor)
                setAux = new Setor();
                if(!rowGPS["VINCU_GPS"].ToString().Equals("-1"))
                {
                    setAux.Chave.Value = (rowGPS["VINCU_GPS"].ToString());
                    setAux.setVlrObjChave();
                }
                else
                {
                    setAux.Nome.Value = "TODOS";
                }

                row["VINCULO"] = setAux.Nome.Value.ToString();
                row["CHAVE_CODIG"] = rowGPS["CHAVE_CODIG"].ToString();
                // TIPO_GPS "1" resolves CHAVE_CODIG as a UnidOrcam key. Any other type resolves it
                // as a UnidControl key.
                if(rowGPS["TIPO_GPS"].ToString().Equals("1"))
                {
                    row["TIPO"] = "SECRETARIA";
                    unidO = new UnidOrcam();
                    unidO.Chave.Value = (rowGPS["CHAVE_CODIG"].ToString());
                    unidO.setVlrObjChave();
                    row["UNIDADE"] = unidO.Nome.Value.ToString();
                    unidO = null;
                }
                else
                {
                    row["TIPO"] = "UN.CONTROLE";
                    unidC = new UnidControl();
                    unidC.Chave.Value = (rowGPS["CHAVE_CODIG"].ToString());
                    unidC.setVlrObjChave();
                    row["UNIDADE"] = unidC.Nome.Value.ToString();
                    unidC = null;
                }

                // A blank paid value or payment date leaves the cell DBNull, which the grid shows
                // as empty. The payment handler reads such a cell back as "", and that is how it
                // detects an unpaid slip.
                if (!rowGPS["VALOR_PAGO"].ToString().Equals(""))
                    row["VALOR_PAGO"] = rowGPS["VALOR_PAGO"].ToString();
                if(!rowGPS["DATA_PAGTO"].ToString().Equals(""))
                    row["DATA_PGTO"] = comum.Funcoes.StrToDate(rowGPS["DATA_PAGTO"].ToString()).ToString("dd/MM/yyyy");

                dt.Rows.Add(row);
            }

            // Binding replaces any earlier data source, so a reload after a delete shows only the
            // current rows. Because the grid's columns are generated again on each bind, the
            // settings below are reapplied on every call.
            this.lista.DataSource = dt;
            // Hidden but required: the save and delete handlers read these cells to rebuild the
            // slip's key.
            lista.Columns["TIPO_GPS"].Visible = false;
            lista.Columns["CHAVE_CODIG"].Visible = false;
            lista.Columns["VINCU_GPS"].Visible = false;
            lista.Columns["COMPET"].Width = 60;
            lista.Columns["UNIDADE"].Width = 200;

            lista.Columns["VCTO"].HeaderText = "DT.VCTO";
            lista.Columns["VCTO"].Width = 80;
            lista.Columns["VCTO"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            lista.Columns["DATA_PGTO"].HeaderText = "DT PGTO";
            lista.Columns["DATA_PGTO"].Width = 100;
            lista.Columns["DATA_PGTO"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            lista.Columns["VALOR"].Width = 80;
            lista.Columns["VALOR"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lista.Columns["VALOR"].DefaultCellStyle.Format = "n";
            lista.Columns["VALOR_PAGO"].Width = 80;
            lista.Columns["VALOR_PAGO"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lista.Columns["VALOR_PAGO"].DefaultCellStyle.Format = "n";
            lista.Columns["VALOR_JUROS"].Width = 80;
            lista.Columns["VALOR_JUROS"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lista.Columns["VALOR_JUROS"].DefaultCellStyle.Format = "n";
            lista.Columns["VALOR_JUROS"].HeaderText = "ATM/JUROS";

            // Focus moves to the grid only when there is a row to select.
            if (dt.Rows.Count > 0)
                lista.Focus();

            dt.Dispose();
            dt = null;
            row = null;

            classes.utils.finalParada();
        }

        private void frmExbGPSFol_Load(object sender, EventArgs e)
        {
            // Load fires after the constructor has stored the run key, so the query always has its
            // key.
            carrLista();
        }

        /// <summary>
        /// Opens the payment dialog prefilled from the current row, and on OK saves the slip and
        /// updates that row.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            lista.Focus();
            if (lista.CurrentRow == null)
                return;

            //Baixar uma GPS apenas
            frmBaixaGPS frmBaixa = new frmBaixaGPS();
            string strData = lista.CurrentRow.Cells["DATA_PGTO"].Value.ToString();
            string strVlr = lista.CurrentRow.Cells["VALOR_PAGO"].Value.ToString();
            // An unpaid slip starts with today's date.
            if (strData.Trim().Equals(""))
                strData = DateTime.Now.ToString("dd/MM/yyyy");
            // Prefill rule: the paid value is used unless it parses to zero, and then the slip's
            // value is used. For example, a blank VALOR_PAGO with VALOR "1.500,00" prefills
            // 1.500,00. A failed TryParse leaves 0, so blank text counts as zero.
            double dblVlr = 0;
            // fmtNum turns the displayed number into text that TryParse can read.
            double.TryParse(Funcao.fmtNum(strVlr), out dblVlr);
            if (dblVlr == 0)
                strVlr = lista.CurrentRow.Cells["VALOR"].Value.ToString();

            frmBaixa.edtData1.Text = strData;
            frmBaixa.edtVlrBaixa.Text = strVlr;

            double dblJuro = 0;
            // The opening interest is kept so a change to it can be detected after the dialog
            // closes.
            double.TryParse(Funcao.fmtNum(lista.CurrentRow.Cells["VALOR_JUROS"].Value.ToString()), out dblJuro);
            frmBaixa.edtATMJuros.Text = dblJuro.ToString("n");

            // Any result other than OK saves nothing, and the dialog is still disposed below.
            if (frmBaixa.ShowDialog() == DialogResult.OK)
            {
                dblVlr = 0;
                double.TryParse(Funcao.fmtNum(frmBaixa.edtVlrBaixa.Text), out dblVlr);
                double dblJuroNovo = 0;
                double.TryParse(Funcao.fmtNum(frmBaixa.edtATMJuros.Text), out dblJuroNovo);

                // Save only with a valid date and a positive amount, or when the interest differs
                // from its value on opening; an interest-only change still writes the date and
                // amount as entered.
                if ((Funcao.valData(frmBaixa.edtData1.Text) && dblVlr > 0) || dblJuroNovo != dblJuro)
                {
                    GPS gps = new GPS();
                    // A slip is identified by payroll key, GPS type, link and unit code together.
                    gps.ChavFol.Value = FChavFol.ToString();
                    gps.TpGPS.Value = lista.CurrentRow.Cells["TIPO_GPS"].Value.ToString();
                    gps.VincGPS.Value = lista.CurrentRow.Cells["VINCU_GPS"].Value.ToString();
                    gps.ChavCodig.Value = lista.CurrentRow.Cells["CHAVE_CODIG"].Value.ToString();

                    // The existing record is loaded first so fields not edited here keep their
                    // stored values. If it is not found, nothing is saved.
                    if (gps.setVlrObjChave())
                    {
                        // The date is stored exactly as typed. The amounts are stored through
                        // double.ToString(), so their text follows the current culture.
                        gps.DatPgto.Value = frmBaixa.edtData1.Text;
                        gps.VlrPago.Value = dblVlr.ToString();
                        gps.VlrJuro.Value = dblJuroNovo.ToString();
                        if(gps.alterar())
                        {
                            // Only the current row is updated, and only after a successful save.
                            // The list is not reloaded.
                            lista.CurrentRow.Cells["DATA_PGTO"].Value = frmBaixa.edtData1.Text;
                            // VALOR_PAGO is a double column, so the grid formats the value even
                            // though it is written unformatted.
                            lista.CurrentRow.Cells["VALOR_PAGO"].Value = dblVlr.ToString();
                            lista.CurrentRow.Cells["VALOR_JUROS"].Value = dblJuroNovo.ToString("n");
                        }
                    }

                    gps = null;
                }
                else
                    MessageBox.Show("Argumento da baixa inválido: data = " + frmBaixa.edtData1.Text + " e Vlr = " + frmBaixa.edtVlrBaixa.Text);
            }
            // Reached on every path after the dialog is shown.
            frmBaixa.Dispose();
        }

        /// <summary>
        /// Deletes the selected slip. Its key is built from the same four values the payment
        /// handler uses, so both handlers depend on the same hidden cells.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //VERIFICAR SE BOTÃO ESTÁ HABILITADO
            if (!btnExcGPS.Enabled || lista.CurrentRow == null)
                return;

            lista.Focus();
            // The default answer is No, so pressing Enter does not delete.
            if (MessageBox.Show("Deseja mesmo a excluir GPS Selecionada?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                GPS gps = new GPS();
                gps.ChavFol.Value = FChavFol.ToString();
                gps.TpGPS.Value = lista.CurrentRow.Cells["TIPO_GPS"].Value.ToString();
                gps.VincGPS.Value = lista.CurrentRow.Cells["VINCU_GPS"].Value.ToString();
                gps.ChavCodig.Value = lista.CurrentRow.Cells["CHAVE_CODIG"].Value.ToString();
                // Reloads after a delete so the grid matches the table.
                if (gps.excluir())
                    carrLista();
                gps = null;
            }
        }

        /// <summary>
        /// Prints the selected slip. It builds a one-row table whose column names are the ones the
        /// report reads, and reloads the run for its competence and due date in the same way as the
        /// list builder.
        /// </summary>
        private void BtnImpGuia_Click(object sender, EventArgs e)
        {
            if (lista.CurrentRow == null)
                return;
            DataTable dtAux = new DataTable();
            dtAux.Columns.Add("VALOR_LIQUI"); dtAux.Columns.Add("SECRE_GPS"); dtAux.Columns.Add("VALOR_ATM"); dtAux.Columns.Add("VALOR_TOTAL");
            DataRow rowAux = dtAux.NewRow();

            rowAux["VALOR_LIQUI"] = lista.CurrentRow.Cells["VALOR"].Value.ToString();
            rowAux["SECRE_GPS"] = lista.CurrentRow.Cells["UNIDADE"].Value.ToString();
            rowAux["VALOR_ATM"] = lista.CurrentRow.Cells["VALOR_JUROS"].Value.ToString();

            double dblAux = 0;
            // The interest cell holds either the value loaded with the list or the "n" text
            // written after a save. Both go through fmtNum before parsing, and a parse failure
            // counts as no interest.
            double.TryParse(Funcao.fmtNum(rowAux["VALOR_ATM"].ToString()), out dblAux);

            string strComp = "";
            DateTime dteVcto = DateTime.MinValue;
            Folha folAux = new Folha();
            folAux.Chave.Value = FChavFol;
            folAux.setVlrObjChave();
            GPS.setCompDTGPS(folAux.Tipo.Value.ToString().Equals("3"), folAux.Compet.Value.ToString(), ref strComp, ref dteVcto);
            
            string strVcto = dteVcto.ToString("dd/MM/yyyy");
            // With interest, the printed total is value plus interest and no due date is printed.
            // For example, 1.000,00 plus 25,50 prints 1.025,50 with a blank due date. Without
            // interest, the value is printed unchanged with the run's due date.
            if (dblAux > 0)
            {
                // VALOR_TOTAL is an untyped column, so the sum is stored as its text.
                rowAux["VALOR_TOTAL"] = comum.Funcoes.StrToCurr(Funcao.fmtNum(lista.CurrentRow.Cells["VALOR"].Value.ToString())) + dblAux;
                strVcto = "";
            }
            else
                rowAux["VALOR_TOTAL"] = lista.CurrentRow.Cells["VALOR"].Value.ToString();

            dtAux.Rows.Add(rowAux);
            // The single selected slip is sent to the report as XML.
            string XMLDadosGPS = comum.Funcoes.getXMLTbl(dtAux);

            // Report labels are passed as name=value pairs separated by "|".
            string param = "LblNomInsti=" + classes.Empresa.Nome + "|LBLCNPJInsti=" + Funcao.FmtCNPJ_CPF(classes.Empresa.Cnpj) + "|LblCompGPS=" + strComp + "|LblVencGPS=" + strVcto;

            classes.FolAuxDLL folAuxDLL = new classes.FolAuxDLL();
            // The labels and the XML data are the only inputs the print helper receives.
            folAuxDLL.ImpGPS(param, XMLDadosGPS);
            folAuxDLL = null;

            folAux = null;
            dtAux.Dispose();
            dtAux = null;
            rowAux = null;
        }

        /// <summary>
        /// Releases the components container, then lets the base form dispose the controls and
        /// panels it owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the grid in panel1 and the delete and print buttons next to the inherited OK and
        /// Close buttons in panel2. It relabels OK as the payment button and wires it, the delete
        /// button and the print button to their handlers, and hooks Load to build the list. The
        /// grid is read-only and does not offer a new-row line, so the current row is always a real
        /// slip.
        /// </summary>
        private void InitializeComponent()
        {
            this.lista = new DataGridView();
            this.btnExcGPS = new Button();
            this.BtnImpGuia = new Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lista)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(241, 4);
            this.btnOk.Size = new Size(175, 23);
            this.btnOk.Text = "&Baixar/Alterar Selecionada";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnFechar.Location = new Point(693, 4);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.BtnImpGuia);
            this.panel2.Controls.Add(this.btnExcGPS);
            this.panel2.Location = new Point(4, 354);
            this.panel2.Size = new Size(773, 32);
            this.panel2.Controls.SetChildIndex(this.btnExcGPS, 0);
            this.panel2.Controls.SetChildIndex(this.BtnImpGuia, 0);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lista);
            this.panel1.Size = new Size(773, 344);
            // 
            // lista
            // 
            this.lista.AllowUserToAddRows = false;
            this.lista.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lista.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lista.Location = new Point(5, 6);
            this.lista.Name = "lista";
            this.lista.ReadOnly = true;
            this.lista.RowHeadersWidth = 25;
            this.lista.ScrollBars = ScrollBars.Vertical;
            this.lista.Size = new Size(762, 330);
            this.lista.TabIndex = 10;
            // 
            // btnExcGPS
            // 
            this.btnExcGPS.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnExcGPS.Location = new Point(416, 4);
            this.btnExcGPS.Name = "btnExcGPS";
            this.btnExcGPS.Size = new Size(138, 23);
            this.btnExcGPS.TabIndex = 2;
            this.btnExcGPS.Text = "&Excluir selecionada";
            this.btnExcGPS.UseVisualStyleBackColor = true;
            this.btnExcGPS.Click += new EventHandler(this.button1_Click);
            // 
            // BtnImpGuia
            // 
            this.BtnImpGuia.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BtnImpGuia.Location = new Point(554, 4);
            this.BtnImpGuia.Name = "BtnImpGuia";
            this.BtnImpGuia.Size = new Size(138, 23);
            this.BtnImpGuia.TabIndex = 11;
            this.BtnImpGuia.Text = "&Imprimir selecionada";
            this.BtnImpGuia.UseVisualStyleBackColor = true;
            this.BtnImpGuia.Click += new EventHandler(this.BtnImpGuia_Click);
            // 
            // frmExbGPSFol
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(781, 390);
            this.MaximizeBox = true;
            this.Name = "frmExbGPSFol";
            this.Text = "frmExbGPSFol";
            this.Load += new EventHandler(this.frmExbGPSFol_Load);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lista)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
