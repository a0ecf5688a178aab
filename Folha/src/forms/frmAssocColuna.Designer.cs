namespace Folha.forms
{
    partial class frmAssocColuna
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
            this.colDe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPara = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.listAssoc = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listAssoc)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(396, 4);
            this.btnOk.Text = "&Salvar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(476, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listAssoc);
            this.panel1.Size = new System.Drawing.Size(560, 388);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 396);
            this.panel2.Size = new System.Drawing.Size(560, 34);
            // 
            // colDe
            // 
            this.colDe.HeaderText = "Coluna do sistema";
            this.colDe.ReadOnly = true;
            this.colDe.Width = 240;
            this.colDe.Name = "colDe";
            // 
            // colPara
            // 
            this.colPara.HeaderText = "Coluna da planilha";
            this.colPara.Width = 260;
            this.colPara.Name = "colPara";
            // 
            // listAssoc
            // 
            this.listAssoc.AllowUserToAddRows = false;
            this.listAssoc.AllowUserToDeleteRows = false;
            this.listAssoc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listAssoc.Location = new System.Drawing.Point(4, 4);
            this.listAssoc.MultiSelect = false;
            this.listAssoc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listAssoc.Size = new System.Drawing.Size(552, 380);
            this.listAssoc.TabIndex = 1;
            this.listAssoc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listAssoc.RowHeadersVisible = false;
            this.listAssoc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colDe, this.colPara });
            this.listAssoc.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.listAssoc.Name = "listAssoc";
            // 
            // frmAssocColuna
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 434);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "frmAssocColuna";
            this.Text = "Associação das colunas da planilha";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAssocColuna_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.listAssoc)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn colDe;
        private System.Windows.Forms.DataGridViewComboBoxColumn colPara;
        private System.Windows.Forms.DataGridView listAssoc;
    }
}
