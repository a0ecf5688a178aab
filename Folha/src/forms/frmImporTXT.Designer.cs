namespace Folha.forms
{
    partial class frmImporTXT
    {
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.lblDiretorio = new System.Windows.Forms.Label();
            this.edtDiretorio = new System.Windows.Forms.TextBox();
            this.btnDiretorio = new System.Windows.Forms.Button();
            this.listArqs = new System.Windows.Forms.DataGridView();
            this.chBxCPFUnico = new System.Windows.Forms.CheckBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listArqs)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(460, 5);
            this.btnOk.Size = new System.Drawing.Size(100, 27);
            this.btnOk.Text = "&Importar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFechar.Location = new System.Drawing.Point(566, 5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 394);
            this.panel2.Size = new System.Drawing.Size(652, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDiretorio);
            this.panel1.Controls.Add(this.edtDiretorio);
            this.panel1.Controls.Add(this.btnDiretorio);
            this.panel1.Controls.Add(this.listArqs);
            this.panel1.Controls.Add(this.chBxCPFUnico);
            this.panel1.Controls.Add(this.lblInfo);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Size = new System.Drawing.Size(652, 384);
            // 
            // lblDiretorio
            // 
            this.lblDiretorio.AutoSize = true;
            this.lblDiretorio.Location = new System.Drawing.Point(8, 10);
            this.lblDiretorio.Name = "lblDiretorio";
            this.lblDiretorio.Text = "Pasta dos arquivos:";
            // 
            // edtDiretorio
            // 
            this.edtDiretorio.Location = new System.Drawing.Point(10, 30);
            this.edtDiretorio.Name = "edtDiretorio";
            this.edtDiretorio.Size = new System.Drawing.Size(590, 23);
            this.edtDiretorio.TabIndex = 0;
            this.edtDiretorio.Leave += new System.EventHandler(this.edtDiretorio_Leave);
            // 
            // btnDiretorio
            // 
            this.btnDiretorio.Location = new System.Drawing.Point(604, 28);
            this.btnDiretorio.Name = "btnDiretorio";
            this.btnDiretorio.Size = new System.Drawing.Size(36, 27);
            this.btnDiretorio.TabIndex = 1;
            this.btnDiretorio.TabStop = false;
            this.btnDiretorio.Text = "...";
            this.btnDiretorio.UseVisualStyleBackColor = true;
            this.btnDiretorio.Click += new System.EventHandler(this.btnDiretorio_Click);
            // 
            // listArqs
            // 
            this.listArqs.AllowUserToAddRows = false;
            this.listArqs.AllowUserToDeleteRows = false;
            this.listArqs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listArqs.Location = new System.Drawing.Point(10, 62);
            this.listArqs.Name = "listArqs";
            this.listArqs.RowHeadersWidth = 25;
            this.listArqs.Size = new System.Drawing.Size(630, 250);
            this.listArqs.TabIndex = 2;
            // 
            // chBxCPFUnico
            // 
            this.chBxCPFUnico.AutoSize = true;
            this.chBxCPFUnico.Checked = true;
            this.chBxCPFUnico.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBxCPFUnico.Location = new System.Drawing.Point(10, 318);
            this.chBxCPFUnico.Name = "chBxCPFUnico";
            this.chBxCPFUnico.TabIndex = 3;
            this.chBxCPFUnico.Text = "Manter um único servidor por CPF";
            this.chBxCPFUnico.UseVisualStyleBackColor = true;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(10, 342);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(630, 36);
            this.lblInfo.Text = "Um arquivo por tabela (ex.: SERVIDOR.txt, SERVI_VINCU.txt), campos separados por \";\" e a primeira linha com os nomes das colunas da tabela.";
            // 
            // frmImporTXT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 436);
            this.Name = "frmImporTXT";
            this.Text = "Importação cadastral de arquivo texto";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listArqs)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblDiretorio;
        private System.Windows.Forms.TextBox edtDiretorio;
        private System.Windows.Forms.Button btnDiretorio;
        private System.Windows.Forms.DataGridView listArqs;
        private System.Windows.Forms.CheckBox chBxCPFUnico;
        private System.Windows.Forms.Label lblInfo;
    }
}
