/*
 * Shows the bracket table kept in IRRF in a read-only grid and lets the user add, edit or delete a
 * bracket, or reload the table through Irrf.attTblWEB. The Shown event and each successful change
 * call atuLista, which rereads the whole table, rebuilds the grid and records the newest start
 * date in FUltcomp. ListaCellFormatting then paints the rows with that date blue. Edit and delete
 * rebuild an Irrf key from the selected row's ATE, COMP. and TAXA cells and act only when
 * setVlrObjChave succeeds.
 */
using Componentes.SYRELIN.Bases;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using comum;
using static Folha.classes.infoBD;
 
namespace Folha.forms
{
    public class frmIrrf : frmDialogo
    {
        private System.Windows.Forms.DataGridView lista;
        private System.Windows.Forms.Button btnAlterar;
        private System.Windows.Forms.Button btnExcFx;
        private System.Windows.Forms.Button btnNovFx;
        private System.Windows.Forms.Button btnAttServWEB;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the start date of the first row atuLista reads, which is the newest date because
        /// of the descending sort. atuLista fills it only while it is empty, so handlers reset it
        /// to "" before refreshing.
        /// </summary>
        private string FUltcomp = "";
        
        public frmIrrf()
        {
            InitializeComponent();
        }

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

        /// <summary>
        /// The inherited OK button is hidden and placed at a negative Y, leaving Fechar and the
        /// three bracket buttons in panel2. The grid is read-only, single-select and has no new-row
        /// line.
        /// </summary>
        private void InitializeComponent()
        {
            this.lista = new System.Windows.Forms.DataGridView();
            this.btnAlterar = new System.Windows.Forms.Button();
            this.btnExcFx = new System.Windows.Forms.Button();
            this.btnNovFx = new System.Windows.Forms.Button();
            this.btnAttServWEB = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lista)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(617, -12);
            this.btnOk.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnOk.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(666, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAlterar);
            this.panel2.Controls.Add(this.btnExcFx);
            this.panel2.Controls.Add(this.btnNovFx);
            this.panel2.Location = new System.Drawing.Point(5, 405);
            this.panel2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.panel2.Size = new System.Drawing.Size(772, 38);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnNovFx, 0);
            this.panel2.Controls.SetChildIndex(this.btnExcFx, 0);
            this.panel2.Controls.SetChildIndex(this.btnAlterar, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAttServWEB);
            this.panel1.Controls.Add(this.lista);
            this.panel1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.panel1.Size = new System.Drawing.Size(772, 393);
            // 
            // lista
            // 
            this.lista.AllowUserToAddRows = false;
            this.lista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lista.Location = new System.Drawing.Point(8, 8);
            this.lista.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lista.MultiSelect = false;
            this.lista.Name = "lista";
            this.lista.ReadOnly = true;
            this.lista.RowHeadersWidth = 25;
            this.lista.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lista.Size = new System.Drawing.Size(755, 347);
            this.lista.TabIndex = 10;
            this.lista.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ListaCellFormatting);
            // 
            // btnAlterar
            // 
            this.btnAlterar.Location = new System.Drawing.Point(468, 5);
            this.btnAlterar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnAlterar.Name = "btnAlterar";
            this.btnAlterar.Size = new System.Drawing.Size(100, 27);
            this.btnAlterar.TabIndex = 22;
            this.btnAlterar.Text = "Alterar";
            this.btnAlterar.UseVisualStyleBackColor = true;
            this.btnAlterar.Click += new System.EventHandler(this.btnAlterar_Click);
            // 
            // btnExcFx
            // 
            this.btnExcFx.Location = new System.Drawing.Point(570, 5);
            this.btnExcFx.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnExcFx.Name = "btnExcFx";
            this.btnExcFx.Size = new System.Drawing.Size(93, 27);
            this.btnExcFx.TabIndex = 21;
            this.btnExcFx.Text = "Excluir";
            this.btnExcFx.UseVisualStyleBackColor = true;
            this.btnExcFx.Click += new System.EventHandler(this.btnExcFx_Click);
            // 
            // btnNovFx
            // 
            this.btnNovFx.Location = new System.Drawing.Point(365, 5);
            this.btnNovFx.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnNovFx.Name = "btnNovFx";
            this.btnNovFx.Size = new System.Drawing.Size(102, 27);
            this.btnNovFx.TabIndex = 20;
            this.btnNovFx.Text = "Nova Faixa";
            this.btnNovFx.UseVisualStyleBackColor = true;
            this.btnNovFx.Click += new System.EventHandler(this.btnNovFx_Click);
            // 
            // btnAttServWEB
            // 
            this.btnAttServWEB.Location = new System.Drawing.Point(446, 360);
            this.btnAttServWEB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnAttServWEB.Name = "btnAttServWEB";
            this.btnAttServWEB.Size = new System.Drawing.Size(318, 27);
            this.btnAttServWEB.TabIndex = 12;
            this.btnAttServWEB.Text = "Atualizar diretamente do Servidor WEB";
            this.btnAttServWEB.UseVisualStyleBackColor = true;
            this.btnAttServWEB.Click += new System.EventHandler(this.btnAttServWEB_Click);
            // 
            // frmIrrf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 448);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "frmIrrf";
            this.Text = "Tabelas do IRRF";
            this.Shown += new System.EventHandler(this.FrmIrrfShown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lista)).EndInit();
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// Clears the old columns, copies each IRRF row into a new DataTable, binds it, and only
        /// then sets widths, formats and headers, because the columns exist only once DataSource is
        /// set.
        /// </summary>
        private void atuLista(){
            // Sorts the newest start date first and, within a date, the limits ascending; the DE
            // computation below depends on this order.
            string sql = "select * from IRRF I order by I.INICI_IRRF desc, I.LIMIT_IRRF";
            DataSet ds = ObjConexao.getDataSet(sql,ref Conn);
            lista.Columns.Clear();
            DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("DE");
            dt.Columns.Add("ATE",typeof(double));
            dt.Columns.Add("TAXA",typeof(double));
            dt.Columns.Add("DED.",typeof(double));
            dt.Columns.Add("DEPEN.",typeof(double));
            dt.Columns.Add("D_SIMPL.",typeof(double));
            dt.Columns.Add("COMP.",typeof(DateTime));
            DataRow row;
            double fA,fATE,fP;
            DateTime desde = new DateTime();
            desde = DateTime.MinValue;
            fA = 0;
            foreach(DataRow rs in ds.Tables[0].Rows){
            	row = dt.NewRow();
                // TryParse leaves 0 when a value does not parse, so a bad limit or rate shows as
                // 0.
                Double.TryParse(rs["LIMIT_IRRF"].ToString(),out fATE);
                Double.TryParse(rs["PERCE_IRRF"].ToString(),out fP);
                // DE is the bracket's lower bound. The first row of each start date begins at
                // 0,00, and each later row begins one cent above the previous row's limit. For
                // example, limits 1000 then 2000 on the same date give DE 0,00 then 1000.01 in the
                // culture's "n" format.
                if(desde == DateTime.MinValue || desde != Funcoes.StrToDate(rs["INICI_IRRF"].ToString()) )
                	row["DE"] = "0,00";
                else
                	row["DE"] = (fA + 0.01).ToString("n");
                row["ATE"] = fATE.ToString();
                row["TAXA"] = fP.ToString();
                row["DED."] = rs["DEDUC_IRRF"].ToString();
                row["COMP."] = Funcoes.StrToDate(rs["INICI_IRRF"].ToString()).ToString();
                row["DEPEN."] = rs["VLRDP_IRRF"].ToString();
                row["D_SIMPL."] = Funcoes.StrToCurr(rs["DEDUC_SIMPL"].ToString()).ToString();
                if( FUltcomp.Equals("") )
                    FUltcomp = Funcoes.StrToDate(rs["INICI_IRRF"].ToString()).ToString();
                // These carry over to the next row for its DE value and the date-change test.
                fA = fATE;
                desde = Funcoes.StrToDate(rs["INICI_IRRF"].ToString());
            	dt.Rows.Add(row);
        	}
        	lista.DataSource = dt;
        	lista.Columns["DE"].Width = 80;
        	lista.Columns["DE"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        	lista.Columns["ATE"].Width = 90;
        	lista.Columns["ATE"].DefaultCellStyle.Format = "n";
        	lista.Columns["ATE"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        	lista.Columns["TAXA"].Width = 50;
        	lista.Columns["TAXA"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        	lista.Columns["DED."].HeaderText = "DEDUÇÃO";
        	lista.Columns["DED."].Width = 80;
        	lista.Columns["DED."].DefaultCellStyle.Format = "n";
        	lista.Columns["DED."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        	lista.Columns["DEPEN."].Width = 80;
            lista.Columns["DEPEN."].DefaultCellStyle.Format = "n";
            lista.Columns["DEPEN."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lista.Columns["D_SIMPL."].HeaderText = "Ded.Simplificada";
            lista.Columns["D_SIMPL."].Width = 105;
            lista.Columns["D_SIMPL."].DefaultCellStyle.Format = "n";
            lista.Columns["D_SIMPL."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        	lista.Columns["COMP."].HeaderText = "DESDE";
            lista.Columns["COMP."].Width = 60;
            // Shows only the month and year, so each table is identified by the month it starts.
            lista.Columns["COMP."].DefaultCellStyle.Format = "MM/yyyy";
            lista.Columns["COMP."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            
            ds = null;
        	dt = null;
        }
        
        #region Eventos --------------------------------------------------------

        ///<summary>Após o form ser 'Shown' coloca os registros na lista</summary>
        void FrmIrrfShown(object sender, EventArgs e)
        {
            atuLista();
        }   
        
        void ListaCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {   	
        	// Colors the whole row when its COMP. value matches FUltcomp as text. The match
        	// depends on both values going through the same DateTime to string conversion.
        	if (lista.Columns[e.ColumnIndex].Name.ToUpper() == "COMP." && e.Value != null)
            	if( e.Value.ToString().Equals(FUltcomp) )
            		lista.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue; 
        }
                
        /// <summary>
        /// Opens the editor in insert mode with a new Irrf. HouvAlter is read after Dispose, and
        /// only when it is set is the grid reloaded with a recomputed FUltcomp.
        /// </summary>
        void btnNovFx_Click(object sender, EventArgs e)
        {
            lista.Focus();
            Irrf objeto = new Irrf();
            frmCadIrrf objFrm = new frmCadIrrf();
            objFrm.Objeto = objeto;
            objFrm.TpAbert = Tipos.ShowFormCad.tpInserir;
            objFrm.ShowDialog();
            objFrm.Dispose();
            if(objFrm.HouvAlter ){
            	FUltcomp = "";
            	atuLista();
            }
           	objFrm = null;
            objeto = null;
        }    

        void btnAlterar_Click(object sender, EventArgs e)
        {
            lista.Focus();
            if (lista.CurrentRow == null)
                return;
            Irrf objeto = new Irrf();
            // The selected row's limit, start date and rate form the record key. When
            // setVlrObjChave returns false, no dialog opens and an error message is shown.
            objeto.Limite.Value = lista.CurrentRow.Cells["ATE"].Value.ToString();
            objeto.DatInicio.Value = lista.CurrentRow.Cells["COMP."].Value.ToString();
            objeto.Percent.Value =  lista.CurrentRow.Cells["TAXA"].Value.ToString();
            if(objeto.setVlrObjChave()){
            	frmCadIrrf objFrm = new frmCadIrrf();
            	objFrm.Objeto = objeto;
            	objFrm.TpAbert = Tipos.ShowFormCad.tpAlterar;
                objFrm.ShowDialog();
                objFrm.Dispose();
                if(objFrm.HouvAlter ){
                	FUltcomp = "";                	
                	atuLista();
                } 
           	   objFrm = null;
        	}
            else
                MessageBox.Show("Erro ao localizar o registro!!!");
            objeto = null;
        }    

        void btnExcFx_Click(object sender, EventArgs e)
        {
            lista.Focus();
            if (lista.CurrentRow == null)
                return;
            // The default button is No (Button2), so pressing Enter cancels the deletion.
            if (MessageBox.Show("Deseja mesmo excluir a Faixa selecionada?","SYRELIN Soluções",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Irrf objeto = new Irrf();
                objeto.Limite.Value = lista.CurrentRow.Cells["ATE"].Value.ToString();
                objeto.DatInicio.Value = lista.CurrentRow.Cells["COMP."].Value.ToString();
                objeto.Percent.Value =  lista.CurrentRow.Cells["TAXA"].Value.ToString();
                if(objeto.setVlrObjChave()){
                    // excluir returns nothing that is checked here, so the grid is reloaded right
                    // after it.
                    objeto.excluir();
                    FUltcomp = "";
                    atuLista();
                }
                else
                    MessageBox.Show("Erro ao localizar o registro!!!");
                objeto = null;
            }
        }    
        
        void btnAttServWEB_Click(object sender, EventArgs e)
        {
            // Reloads the grid only when attTblWEB returns true; otherwise the grid stays as it
            // is.
            if( Irrf.attTblWEB("",true) )
                atuLista();
        }
        
        #endregion
    }
}
