namespace Folha.forms
{
	partial class frmIpm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIpm));
			this.lista = new System.Windows.Forms.DataGridView();
			this.edtPatronal = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnAlterar = new System.Windows.Forms.Button();
			this.btnExcFx = new System.Windows.Forms.Button();
			this.btnNovFx = new System.Windows.Forms.Button();
			this.edtDescrIPM = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.edtCNPJIpm = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
			this.btnSavLogIpm = new System.Windows.Forms.Button();
			this.logoIpm = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lista)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logoIpm)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(341, -20);
			this.btnOk.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
			this.btnOk.Visible = false;
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(450, 6);
			this.btnFechar.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnAlterar);
			this.panel2.Controls.Add(this.btnExcFx);
			this.panel2.Controls.Add(this.btnNovFx);
			this.panel2.Location = new System.Drawing.Point(6, 547);
			this.panel2.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
			this.panel2.Size = new System.Drawing.Size(578, 47);
			this.panel2.Controls.SetChildIndex(this.btnOk, 0);
			this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
			this.panel2.Controls.SetChildIndex(this.btnNovFx, 0);
			this.panel2.Controls.SetChildIndex(this.btnExcFx, 0);
			this.panel2.Controls.SetChildIndex(this.btnAlterar, 0);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.btnSavLogIpm);
			this.panel1.Controls.Add(this.logoIpm);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.edtCNPJIpm);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.edtDescrIPM);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.edtPatronal);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.lista);
			this.panel1.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
			this.panel1.Size = new System.Drawing.Size(578, 531);
			// 
			// lista
			// 
			this.lista.AllowUserToAddRows = false;
			this.lista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lista.Location = new System.Drawing.Point(11, 12);
			this.lista.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.lista.MultiSelect = false;
			this.lista.Name = "lista";
			this.lista.ReadOnly = true;
			this.lista.RowHeadersWidth = 25;
			this.lista.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.lista.Size = new System.Drawing.Size(556, 339);
			this.lista.TabIndex = 10;
			this.lista.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ListaCellFormatting);
			// 
			// edtPatronal
			// 
			this.edtPatronal.Location = new System.Drawing.Point(231, 486);
			this.edtPatronal.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.edtPatronal.Name = "edtPatronal";
			this.edtPatronal.Size = new System.Drawing.Size(59, 31);
			this.edtPatronal.TabIndex = 17;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(225, 456);
			this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(91, 24);
			this.label2.TabIndex = 16;
			this.label2.Text = "Patronal:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(292, 493);
			this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(30, 24);
			this.label1.TabIndex = 18;
			this.label1.Text = "%";
			// 
			// btnAlterar
			// 
			this.btnAlterar.Location = new System.Drawing.Point(210, 6);
			this.btnAlterar.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.btnAlterar.Name = "btnAlterar";
			this.btnAlterar.Size = new System.Drawing.Size(123, 34);
			this.btnAlterar.TabIndex = 22;
			this.btnAlterar.Text = "Alterar";
			this.btnAlterar.UseVisualStyleBackColor = true;
			this.btnAlterar.Click += new System.EventHandler(this.btnAlterar_Click);
			// 
			// btnExcFx
			// 
			this.btnExcFx.Location = new System.Drawing.Point(334, 6);
			this.btnExcFx.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.btnExcFx.Name = "btnExcFx";
			this.btnExcFx.Size = new System.Drawing.Size(113, 34);
			this.btnExcFx.TabIndex = 21;
			this.btnExcFx.Text = "Excluir";
			this.btnExcFx.UseVisualStyleBackColor = true;
			this.btnExcFx.Click += new System.EventHandler(this.btnExcFx_Click);
			// 
			// btnNovFx
			// 
			this.btnNovFx.Location = new System.Drawing.Point(84, 6);
			this.btnNovFx.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.btnNovFx.Name = "btnNovFx";
			this.btnNovFx.Size = new System.Drawing.Size(124, 34);
			this.btnNovFx.TabIndex = 20;
			this.btnNovFx.Text = "Nova Faixa";
			this.btnNovFx.UseVisualStyleBackColor = true;
			this.btnNovFx.Click += new System.EventHandler(this.btnNovFx_Click);
			// 
			// edtDescrIPM
			// 
			this.edtDescrIPM.Location = new System.Drawing.Point(11, 386);
			this.edtDescrIPM.Multiline = true;
			this.edtDescrIPM.Name = "edtDescrIPM";
			this.edtDescrIPM.Size = new System.Drawing.Size(556, 61);
			this.edtDescrIPM.TabIndex = 19;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(7, 359);
			this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(300, 24);
			this.label3.TabIndex = 20;
			this.label3.Text = "Descrição completa do Instituto:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 456);
			this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(61, 24);
			this.label4.TabIndex = 41;
			this.label4.Text = "CNPJ:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edtCNPJIpm
			// 
			this.edtCNPJIpm.DataField = null;
			this.edtCNPJIpm.Location = new System.Drawing.Point(11, 486);
			this.edtCNPJIpm.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.edtCNPJIpm.Mask = "99\\.999\\.999/9999-99";
			this.edtCNPJIpm.Name = "edtCNPJIpm";
			this.edtCNPJIpm.ObjSource = null;
			this.edtCNPJIpm.RemMask = false;
			this.edtCNPJIpm.Size = new System.Drawing.Size(205, 31);
			this.edtCNPJIpm.TabIndex = 40;
			// 
			// btnSavLogIpm
			// 
			this.btnSavLogIpm.Image = ((System.Drawing.Image)(resources.GetObject("btnSavLogIpm.Image")));
			this.btnSavLogIpm.Location = new System.Drawing.Point(528, 472);
			this.btnSavLogIpm.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.btnSavLogIpm.Name = "btnSavLogIpm";
			this.btnSavLogIpm.Size = new System.Drawing.Size(36, 34);
			this.btnSavLogIpm.TabIndex = 45;
			this.btnSavLogIpm.UseVisualStyleBackColor = true;
			this.btnSavLogIpm.Click += new System.EventHandler(this.btnSavLogIpm_Click);
			// 
			// logoIpm
			// 
			this.logoIpm.BackColor = System.Drawing.Color.White;
			this.logoIpm.Image = ((System.Drawing.Image)(resources.GetObject("logoIpm.Image")));
			this.logoIpm.Location = new System.Drawing.Point(449, 450);
			this.logoIpm.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.logoIpm.Name = "logoIpm";
			this.logoIpm.Size = new System.Drawing.Size(73, 73);
			this.logoIpm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.logoIpm.TabIndex = 44;
			this.logoIpm.TabStop = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(332, 456);
			this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(115, 61);
			this.label5.TabIndex = 46;
			this.label5.Text = "Logomarca\r\n195 x 195:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmIpm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(591, 601);
			this.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
			this.Name = "frmIpm";
			this.Text = "Tabelas da Previdência Municipal";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmIpm_FormClosing);
			this.Shown += new System.EventHandler(this.FrmIpmShown);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lista)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logoIpm)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.DataGridView lista;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox edtPatronal;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnAlterar;
		private System.Windows.Forms.Button btnExcFx;
		private System.Windows.Forms.Button btnNovFx;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox edtDescrIPM;
		private System.Windows.Forms.Label label4;
		private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtCNPJIpm;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnSavLogIpm;
		private System.Windows.Forms.PictureBox logoIpm;
	}
}
