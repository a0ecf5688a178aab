namespace Folha.forms
{
    partial class frmResCompt
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox edtCompet;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbTipo;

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
            this.label2 = new System.Windows.Forms.Label();
            this.cbTipo = new System.Windows.Forms.ComboBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(360, 140);
            // 
            // btnOk
            // 
            this.btnOk.Text = "&Imprimir";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 104);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbTipo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtCompet);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(352, 94);
            // 
            // label1
            // 
            this.label1.Text = "Competência:";
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.TabIndex = 0;
            // 
            // edtCompet
            // 
            this.edtCompet.Mask = "00/0000";
            this.edtCompet.Location = new System.Drawing.Point(114, 12);
            this.edtCompet.Name = "edtCompet";
            this.edtCompet.Size = new System.Drawing.Size(70, 23);
            this.edtCompet.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Text = "Folhas:";
            this.label2.Location = new System.Drawing.Point(10, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.TabIndex = 2;
            // 
            // cbTipo
            // 
            this.cbTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipo.Items.AddRange(new object[] { "Todas", "1 - Normal", "2", "3 - 13º salário", "4", "5 - Rescisão" });
            this.cbTipo.Location = new System.Drawing.Point(114, 46);
            this.cbTipo.Name = "cbTipo";
            this.cbTipo.Size = new System.Drawing.Size(220, 24);
            this.cbTipo.TabIndex = 3;
            // 
            // frmResCompt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmResCompt";
            this.Text = "Resumo por Competência";
            this.Shown += new System.EventHandler(this.frmResCompt_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
