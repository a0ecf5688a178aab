namespace Folha.forms
{
    partial class frmPasepRemes
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView listServ;
        private System.Windows.Forms.Label lblQtde;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtArquivo;
        private System.Windows.Forms.Button btnLocArq;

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
            this.lblQtde = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.edtArquivo = new System.Windows.Forms.TextBox();
            this.btnLocArq = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.listServ)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(640, 420);
            // 
            // btnOk
            // 
            this.btnOk.Text = "&Gerar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 384);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnLocArq);
            this.panel1.Controls.Add(this.edtArquivo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblQtde);
            this.panel1.Controls.Add(this.listServ);
            this.panel1.Size = new System.Drawing.Size(632, 374);
            // 
            // listServ
            // 
            this.listServ.AllowUserToAddRows = false;
            this.listServ.AllowUserToDeleteRows = false;
            this.listServ.ReadOnly = true;
            this.listServ.RowHeadersWidth = 25;
            this.listServ.MultiSelect = false;
            this.listServ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listServ.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listServ.Location = new System.Drawing.Point(4, 4);
            this.listServ.Name = "listServ";
            this.listServ.Size = new System.Drawing.Size(620, 300);
            this.listServ.TabIndex = 0;
            // 
            // lblQtde
            // 
            this.lblQtde.Text = "";
            this.lblQtde.Location = new System.Drawing.Point(4, 310);
            this.lblQtde.Name = "lblQtde";
            this.lblQtde.Size = new System.Drawing.Size(400, 20);
            this.lblQtde.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Text = "Arquivo:";
            this.label1.Location = new System.Drawing.Point(4, 340);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 20);
            this.label1.TabIndex = 2;
            // 
            // edtArquivo
            // 
            this.edtArquivo.Location = new System.Drawing.Point(66, 338);
            this.edtArquivo.Name = "edtArquivo";
            this.edtArquivo.Size = new System.Drawing.Size(520, 23);
            this.edtArquivo.TabIndex = 3;
            // 
            // btnLocArq
            // 
            this.btnLocArq.Text = "...";
            this.btnLocArq.UseVisualStyleBackColor = true;
            this.btnLocArq.Location = new System.Drawing.Point(590, 336);
            this.btnLocArq.Name = "btnLocArq";
            this.btnLocArq.Size = new System.Drawing.Size(30, 26);
            this.btnLocArq.TabIndex = 4;
            this.btnLocArq.Click += new System.EventHandler(this.btnLocArq_Click);
            // 
            // frmPasepRemes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmPasepRemes";
            this.Text = "Remessa do PASEP";
            this.Shown += new System.EventHandler(this.frmPasepRemes_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listServ)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
