namespace Folha.forms
{
    partial class frmCtaBBRemes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listServ = new System.Windows.Forms.DataGridView();
            this.lbl_edtArquivo = new System.Windows.Forms.Label();
            this.edtArquivo = new System.Windows.Forms.TextBox();
            this.btnLocArq = new System.Windows.Forms.Button();
            this.lblQtde = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listServ)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(430, 4);
            this.btnOk.Text = "&Gerar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(512, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listServ);
            this.panel1.Controls.Add(this.lbl_edtArquivo);
            this.panel1.Controls.Add(this.edtArquivo);
            this.panel1.Controls.Add(this.btnLocArq);
            this.panel1.Size = new System.Drawing.Size(596, 368);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblQtde);
            this.panel2.Location = new System.Drawing.Point(4, 376);
            this.panel2.Size = new System.Drawing.Size(596, 34);
            // 
            // listServ
            // 
            this.listServ.AllowUserToAddRows = false;
            this.listServ.AllowUserToDeleteRows = false;
            this.listServ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listServ.Location = new System.Drawing.Point(8, 8);
            this.listServ.MultiSelect = false;
            this.listServ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listServ.Size = new System.Drawing.Size(580, 320);
            this.listServ.TabIndex = 1;
            this.listServ.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listServ.Name = "listServ";
            // 
            // lbl_edtArquivo
            // 
            this.lbl_edtArquivo.AutoSize = true;
            this.lbl_edtArquivo.Location = new System.Drawing.Point(8, 340);
            this.lbl_edtArquivo.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtArquivo.TabIndex = 2;
            this.lbl_edtArquivo.Text = "Arquivo:";
            this.lbl_edtArquivo.Name = "lbl_edtArquivo";
            // 
            // edtArquivo
            // 
            this.edtArquivo.Location = new System.Drawing.Point(72, 336);
            this.edtArquivo.Size = new System.Drawing.Size(480, 23);
            this.edtArquivo.TabIndex = 3;
            this.edtArquivo.Name = "edtArquivo";
            // 
            // btnLocArq
            // 
            this.btnLocArq.Location = new System.Drawing.Point(556, 335);
            this.btnLocArq.Size = new System.Drawing.Size(32, 25);
            this.btnLocArq.TabIndex = 4;
            this.btnLocArq.Text = "...";
            this.btnLocArq.UseVisualStyleBackColor = true;
            this.btnLocArq.Click += new System.EventHandler(this.btnLocArq_Click);
            this.btnLocArq.Name = "btnLocArq";
            // 
            // lblQtde
            // 
            this.lblQtde.AutoSize = true;
            this.lblQtde.Location = new System.Drawing.Point(8, 8);
            this.lblQtde.Size = new System.Drawing.Size(80, 16);
            this.lblQtde.TabIndex = 5;
            this.lblQtde.Name = "lblQtde";
            // 
            // frmCtaBBRemes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 414);
            this.Name = "frmCtaBBRemes";
            this.Text = "Remessa do Arquivo de Abertura de Conta Corrente";
            this.Shown += new System.EventHandler(this.frmCtaBBRemes_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listServ)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView listServ;
        private System.Windows.Forms.Label lbl_edtArquivo;
        private System.Windows.Forms.TextBox edtArquivo;
        private System.Windows.Forms.Button btnLocArq;
        private System.Windows.Forms.Label lblQtde;
    }
}
