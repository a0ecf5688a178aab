namespace Folha.forms {
	using System.Windows.Forms;
	using Componentes.SYRELIN.Bases;
	
	public partial class frmListDepend : frmDialogo {
        private Button btnNovDepent;
        private Button btnAltDep;
        public DataGridView listDepent;
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.listDepent = new System.Windows.Forms.DataGridView();
            this.btnAltDep = new System.Windows.Forms.Button();
            this.btnNovDepent = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDepent)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(434, 4);
            this.btnOk.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.btnOk.Size = new System.Drawing.Size(159, 34);
            this.btnOk.Text = "&Excluir Atual";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(594, 4);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAltDep);
            this.panel2.Controls.Add(this.btnNovDepent);
            this.panel2.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.panel2.Size = new System.Drawing.Size(722, 47);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnNovDepent, 0);
            this.panel2.Controls.SetChildIndex(this.btnAltDep, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listDepent);
            this.panel1.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.panel1.Size = new System.Drawing.Size(722, 402);
            // 
            // listDepent
            // 
            this.listDepent.AllowUserToAddRows = false;
            this.listDepent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listDepent.Location = new System.Drawing.Point(9, 10);
            this.listDepent.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.listDepent.MultiSelect = false;
            this.listDepent.Name = "listDepent";
            this.listDepent.ReadOnly = true;
            this.listDepent.RowHeadersWidth = 25;
            this.listDepent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listDepent.Size = new System.Drawing.Size(701, 380);
            this.listDepent.TabIndex = 8;
            this.listDepent.DoubleClick += new System.EventHandler(this.listDepent_DoubleClick);
            // 
            // btnAltDep
            // 
            this.btnAltDep.Location = new System.Drawing.Point(288, 4);
            this.btnAltDep.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnAltDep.Name = "btnAltDep";
            this.btnAltDep.Size = new System.Drawing.Size(145, 34);
            this.btnAltDep.TabIndex = 18;
            this.btnAltDep.Text = "&Alterar atual";
            this.btnAltDep.UseVisualStyleBackColor = true;
            this.btnAltDep.Click += new System.EventHandler(this.BtnAltDepClick);
            // 
            // btnNovDepent
            // 
            this.btnNovDepent.Location = new System.Drawing.Point(160, 4);
            this.btnNovDepent.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnNovDepent.Name = "btnNovDepent";
            this.btnNovDepent.Size = new System.Drawing.Size(126, 34);
            this.btnNovDepent.TabIndex = 17;
            this.btnNovDepent.Text = "&Novo";
            this.btnNovDepent.UseVisualStyleBackColor = true;
            this.btnNovDepent.Click += new System.EventHandler(this.BtnNovDepentClick);
            // 
            // frmListDepend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 472);
            this.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.Name = "frmListDepend";
            this.Text = "frmListDepend";
            this.Shown += new System.EventHandler(this.FrmListDependShown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmListDepend_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listDepent)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
