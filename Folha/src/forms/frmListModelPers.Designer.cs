namespace Folha.forms
{
    partial class frmListModelPers
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMens;
        private System.Windows.Forms.DataGridView listModel;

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
            this.lblMens = new System.Windows.Forms.Label();
            this.listModel = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.listModel)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(490, 340);
            // 
            // btnOk
            // 
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 304);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listModel);
            this.panel1.Controls.Add(this.lblMens);
            this.panel1.Size = new System.Drawing.Size(482, 294);
            // 
            // lblMens
            // 
            this.lblMens.Text = "";
            this.lblMens.Location = new System.Drawing.Point(6, 6);
            this.lblMens.Name = "lblMens";
            this.lblMens.Size = new System.Drawing.Size(470, 20);
            this.lblMens.TabIndex = 0;
            // 
            // listModel
            // 
            this.listModel.AllowUserToAddRows = false;
            this.listModel.AllowUserToDeleteRows = false;
            this.listModel.ReadOnly = true;
            this.listModel.RowHeadersWidth = 25;
            this.listModel.MultiSelect = false;
            this.listModel.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listModel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listModel.Location = new System.Drawing.Point(6, 30);
            this.listModel.Name = "listModel";
            this.listModel.Size = new System.Drawing.Size(470, 262);
            this.listModel.TabIndex = 1;
            this.listModel.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listModel_CellDoubleClick);
            // 
            // frmListModelPers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmListModelPers";
            this.Text = "Modelos personalizados";
            this.Shown += new System.EventHandler(this.frmListModelPers_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listModel)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
