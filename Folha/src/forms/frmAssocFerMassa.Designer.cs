namespace Folha.forms
{
    partial class frmAssocFerMassa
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
            this.listFerias = new System.Windows.Forms.DataGridView();
            this.lblQtde = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listFerias)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(606, 4);
            this.btnOk.Text = "&Baixar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(686, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listFerias);
            this.panel1.Size = new System.Drawing.Size(770, 414);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblQtde);
            this.panel2.Location = new System.Drawing.Point(4, 422);
            this.panel2.Size = new System.Drawing.Size(770, 34);
            // 
            // listFerias
            // 
            this.listFerias.AllowUserToAddRows = false;
            this.listFerias.AllowUserToDeleteRows = false;
            this.listFerias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listFerias.Location = new System.Drawing.Point(6, 6);
            this.listFerias.MultiSelect = false;
            this.listFerias.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listFerias.Size = new System.Drawing.Size(756, 400);
            this.listFerias.TabIndex = 1;
            this.listFerias.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listFerias.Name = "listFerias";
            // 
            // lblQtde
            // 
            this.lblQtde.AutoSize = true;
            this.lblQtde.Location = new System.Drawing.Point(8, 8);
            this.lblQtde.Size = new System.Drawing.Size(80, 16);
            this.lblQtde.TabIndex = 2;
            this.lblQtde.Name = "lblQtde";
            // 
            // frmAssocFerMassa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(778, 460);
            this.Name = "frmAssocFerMassa";
            this.Text = "Baixa de férias em massa";
            this.Shown += new System.EventHandler(this.frmAssocFerMassa_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listFerias)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView listFerias;
        private System.Windows.Forms.Label lblQtde;
    }
}
