namespace Folha.forms
{
    partial class frmTesteTBL
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView listDados;
        private System.Windows.Forms.Label lblQtde;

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
            this.listDados = new System.Windows.Forms.DataGridView();
            this.lblQtde = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.listDados)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(760, 540);
            // 
            // btnOk
            // 
            this.btnOk.Text = "E&xportar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 504);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblQtde);
            this.panel1.Controls.Add(this.listDados);
            this.panel1.Size = new System.Drawing.Size(752, 494);
            // 
            // listDados
            // 
            this.listDados.AllowUserToAddRows = false;
            this.listDados.AllowUserToDeleteRows = false;
            this.listDados.ReadOnly = true;
            this.listDados.RowHeadersWidth = 25;
            this.listDados.MultiSelect = false;
            this.listDados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listDados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listDados.Location = new System.Drawing.Point(4, 4);
            this.listDados.Name = "listDados";
            this.listDados.Size = new System.Drawing.Size(740, 460);
            this.listDados.TabIndex = 0;
            // 
            // lblQtde
            // 
            this.lblQtde.Text = "";
            this.lblQtde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtde.Location = new System.Drawing.Point(4, 468);
            this.lblQtde.Name = "lblQtde";
            this.lblQtde.Size = new System.Drawing.Size(300, 20);
            this.lblQtde.TabIndex = 1;
            // 
            // frmTesteTBL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.Name = "frmTesteTBL";
            this.Text = "Conferência dos dados";
            this.Shown += new System.EventHandler(this.frmTesteTBL_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listDados)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
