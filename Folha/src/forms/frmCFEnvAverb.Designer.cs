namespace Folha.forms
{
    partial class frmCFEnvAverb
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
            this.lbl_edtCompet = new System.Windows.Forms.Label();
            this.edtCompet = new System.Windows.Forms.MaskedTextBox();
            this.btnConsultar = new System.Windows.Forms.Button();
            this.listAverb = new System.Windows.Forms.DataGridView();
            this.lblQtde = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listAverb)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(430, 4);
            this.btnOk.Text = "&Enviar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(512, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_edtCompet);
            this.panel1.Controls.Add(this.edtCompet);
            this.panel1.Controls.Add(this.btnConsultar);
            this.panel1.Controls.Add(this.listAverb);
            this.panel1.Size = new System.Drawing.Size(596, 368);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblQtde);
            this.panel2.Location = new System.Drawing.Point(4, 376);
            this.panel2.Size = new System.Drawing.Size(596, 34);
            // 
            // lbl_edtCompet
            // 
            this.lbl_edtCompet.AutoSize = true;
            this.lbl_edtCompet.Location = new System.Drawing.Point(10, 12);
            this.lbl_edtCompet.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtCompet.TabIndex = 1;
            this.lbl_edtCompet.Text = "Competência:";
            this.lbl_edtCompet.Name = "lbl_edtCompet";
            // 
            // edtCompet
            // 
            this.edtCompet.Location = new System.Drawing.Point(104, 8);
            this.edtCompet.Mask = "00/0000";
            this.edtCompet.Size = new System.Drawing.Size(80, 23);
            this.edtCompet.TabIndex = 2;
            this.edtCompet.Name = "edtCompet";
            // 
            // btnConsultar
            // 
            this.btnConsultar.Location = new System.Drawing.Point(196, 7);
            this.btnConsultar.Size = new System.Drawing.Size(110, 25);
            this.btnConsultar.TabIndex = 3;
            this.btnConsultar.Text = "&Consultar";
            this.btnConsultar.UseVisualStyleBackColor = true;
            this.btnConsultar.Click += new System.EventHandler(this.btnConsultar_Click);
            this.btnConsultar.Name = "btnConsultar";
            // 
            // listAverb
            // 
            this.listAverb.AllowUserToAddRows = false;
            this.listAverb.AllowUserToDeleteRows = false;
            this.listAverb.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listAverb.Location = new System.Drawing.Point(8, 40);
            this.listAverb.MultiSelect = false;
            this.listAverb.ReadOnly = true;
            this.listAverb.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listAverb.Size = new System.Drawing.Size(580, 320);
            this.listAverb.TabIndex = 4;
            this.listAverb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listAverb.Name = "listAverb";
            // 
            // lblQtde
            // 
            this.lblQtde.AutoSize = true;
            this.lblQtde.Location = new System.Drawing.Point(8, 8);
            this.lblQtde.Size = new System.Drawing.Size(80, 16);
            this.lblQtde.TabIndex = 5;
            this.lblQtde.Name = "lblQtde";
            // 
            // frmCFEnvAverb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 414);
            this.Name = "frmCFEnvAverb";
            this.Text = "Cartão convênio - enviar averbações";
            ((System.ComponentModel.ISupportInitialize)(this.listAverb)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_edtCompet;
        private System.Windows.Forms.MaskedTextBox edtCompet;
        private System.Windows.Forms.Button btnConsultar;
        private System.Windows.Forms.DataGridView listAverb;
        private System.Windows.Forms.Label lblQtde;
    }
}
