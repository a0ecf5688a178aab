namespace Folha.forms
{
    partial class frmCompSefip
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
            this.label1 = new System.Windows.Forms.Label();
            this.edtCompet = new System.Windows.Forms.MaskedTextBox();
            this.chBxSoDiverg = new System.Windows.Forms.CheckBox();
            this.listComp = new System.Windows.Forms.DataGridView();
            this.lblQtde = new System.Windows.Forms.Label();
            this.btnExcel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listComp)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(684, 4);
            this.btnOk.Text = "&Comparar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFechar.Location = new System.Drawing.Point(784, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtCompet);
            this.panel1.Controls.Add(this.chBxSoDiverg);
            this.panel1.Controls.Add(this.listComp);
            this.panel1.Size = new System.Drawing.Size(870, 444);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblQtde);
            this.panel2.Controls.Add(this.btnExcel);
            this.panel2.Location = new System.Drawing.Point(4, 452);
            this.panel2.Size = new System.Drawing.Size(870, 34);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Competência:";
            this.label1.Name = "label1";
            // 
            // edtCompet
            // 
            this.edtCompet.Location = new System.Drawing.Point(100, 6);
            this.edtCompet.Mask = "00/0000";
            this.edtCompet.Size = new System.Drawing.Size(70, 23);
            this.edtCompet.TabIndex = 2;
            this.edtCompet.Name = "edtCompet";
            // 
            // chBxSoDiverg
            // 
            this.chBxSoDiverg.AutoSize = true;
            this.chBxSoDiverg.Location = new System.Drawing.Point(190, 8);
            this.chBxSoDiverg.Size = new System.Drawing.Size(220, 20);
            this.chBxSoDiverg.TabIndex = 3;
            this.chBxSoDiverg.Text = "Exibir apenas os divergentes";
            this.chBxSoDiverg.UseVisualStyleBackColor = true;
            this.chBxSoDiverg.Checked = true;
            this.chBxSoDiverg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBxSoDiverg.Name = "chBxSoDiverg";
            // 
            // listComp
            // 
            this.listComp.AllowUserToAddRows = false;
            this.listComp.AllowUserToDeleteRows = false;
            this.listComp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listComp.Location = new System.Drawing.Point(6, 36);
            this.listComp.MultiSelect = false;
            this.listComp.ReadOnly = true;
            this.listComp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listComp.Size = new System.Drawing.Size(856, 400);
            this.listComp.TabIndex = 4;
            this.listComp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listComp.Name = "listComp";
            // 
            // lblQtde
            // 
            this.lblQtde.AutoSize = true;
            this.lblQtde.Location = new System.Drawing.Point(8, 8);
            this.lblQtde.Size = new System.Drawing.Size(80, 16);
            this.lblQtde.TabIndex = 5;
            this.lblQtde.Name = "lblQtde";
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(540, 4);
            this.btnExcel.Size = new System.Drawing.Size(140, 25);
            this.btnExcel.TabIndex = 6;
            this.btnExcel.Text = "E&xportar Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            this.btnExcel.Name = "btnExcel";
            // 
            // frmCompSefip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(878, 490);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "frmCompSefip";
            this.Text = "Comparação da Folha com a SEFIP";
            ((System.ComponentModel.ISupportInitialize)(this.listComp)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.MaskedTextBox edtCompet;
        private System.Windows.Forms.CheckBox chBxSoDiverg;
        private System.Windows.Forms.DataGridView listComp;
        private System.Windows.Forms.Label lblQtde;
        private System.Windows.Forms.Button btnExcel;
    }
}
