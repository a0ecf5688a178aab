namespace Folha.forms {
    using System.Windows.Forms;
    using Componentes.SYRELIN.Bases;
    public partial class frmFuncoes : frmPadrao {
		
	    private DataGridView lista;
	    private System.ComponentModel.IContainer components = null;
	
    	protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lista = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.lista)).BeginInit();
            this.SuspendLayout();
            // 
            // lista
            // 
            this.lista.AllowUserToAddRows = false;
            this.lista.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lista.BackgroundColor = System.Drawing.Color.Black;
            this.lista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lista.ColumnHeadersVisible = false;
            this.lista.GridColor = System.Drawing.Color.Black;
            this.lista.Location = new System.Drawing.Point(5, 5);
            this.lista.Name = "lista";
            this.lista.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.lista.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.lista.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.lista.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.lista.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lista.Size = new System.Drawing.Size(226, 372);
            this.lista.TabIndex = 0;
            this.lista.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ListaCellDoubleClick);
            // 
            // frmFuncoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(237, 383);
            this.Controls.Add(this.lista);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "frmFuncoes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Funções";
            this.Shown += new System.EventHandler(this.FrmFuncoesShown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmFuncoesKeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.lista)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
