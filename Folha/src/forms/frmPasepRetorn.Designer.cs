namespace Folha.forms
{
	partial class frmPasepRetorn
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPasepRetorn));
			this.label1 = new System.Windows.Forms.Label();
			this.edtArquivo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.listLog = new System.Windows.Forms.ListBox();
			this.btnSalvLog = new System.Windows.Forms.Button();
			this.btnLocArq = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(335, 4);
			this.btnOk.Text = "&Receber";
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(412, 4);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnSalvLog);
			this.panel2.Location = new System.Drawing.Point(4, 326);
			this.panel2.Size = new System.Drawing.Size(494, 32);
			this.panel2.Controls.SetChildIndex(this.btnSalvLog, 0);
			this.panel2.Controls.SetChildIndex(this.btnOk, 0);
			this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnLocArq);
			this.panel1.Controls.Add(this.listLog);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.edtArquivo);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Size = new System.Drawing.Size(494, 316);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(123, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Arquivo de Retorno:";
			// 
			// edtArquivo
			// 
			this.edtArquivo.Location = new System.Drawing.Point(128, 6);
			this.edtArquivo.Name = "edtArquivo";
			this.edtArquivo.Size = new System.Drawing.Size(355, 23);
			this.edtArquivo.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(85, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Log de Erros:";
			// 
			// listLog
			// 
			this.listLog.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listLog.FormattingEnabled = true;
			this.listLog.ItemHeight = 16;
			this.listLog.Location = new System.Drawing.Point(10, 62);
			this.listLog.Name = "listLog";
			this.listLog.Size = new System.Drawing.Size(473, 244);
			this.listLog.TabIndex = 3;
			// 
			// btnSalvLog
			// 
			this.btnSalvLog.Location = new System.Drawing.Point(256, 4);
			this.btnSalvLog.Name = "btnSalvLog";
			this.btnSalvLog.Size = new System.Drawing.Size(76, 23);
			this.btnSalvLog.TabIndex = 2;
			this.btnSalvLog.Text = "&Salvar Log";
			this.btnSalvLog.UseVisualStyleBackColor = true;
			this.btnSalvLog.Click += new System.EventHandler(this.BtnSalvLogClick);
			// 
			// btnLocArq
			// 
			this.btnLocArq.Image = ((System.Drawing.Image)(resources.GetObject("btnLocArq.Image")));
			this.btnLocArq.Location = new System.Drawing.Point(461, 7);
			this.btnLocArq.Name = "btnLocArq";
			this.btnLocArq.Size = new System.Drawing.Size(21, 21);
			this.btnLocArq.TabIndex = 4;
			this.btnLocArq.UseVisualStyleBackColor = true;
			this.btnLocArq.Click += new System.EventHandler(this.BtnLocArqClick);
			// 
			// frmPasepRetorn
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(502, 362);
			this.Name = "frmPasepRetorn";
			this.Text = "Recebimento do Arquivo do PASEP";
			this.Shown += new System.EventHandler(this.frmPasepRetorn_Shown);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		
		private System.Windows.Forms.Button btnLocArq;
		private System.Windows.Forms.Button btnSalvLog;
		private System.Windows.Forms.ListBox listLog;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox edtArquivo;
		private System.Windows.Forms.Label label2;
	}
}
