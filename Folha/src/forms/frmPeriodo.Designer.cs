namespace Folha.forms
{
    partial class frmPeriodo
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Label lblInform;
        protected System.Windows.Forms.Label label2;
        public System.Windows.Forms.MaskedTextBox edtData1;
        protected System.Windows.Forms.Label label3;
        public System.Windows.Forms.MaskedTextBox edtData2;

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
            this.lblInform = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.edtData1 = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtData2 = new System.Windows.Forms.MaskedTextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(352, 130);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 94);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtData2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtData1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblInform);
            this.panel1.Size = new System.Drawing.Size(344, 84);
            // 
            // lblInform
            // 
            this.lblInform.Text = "Informe o período:";
            this.lblInform.Location = new System.Drawing.Point(16, 12);
            this.lblInform.Name = "lblInform";
            this.lblInform.Size = new System.Drawing.Size(309, 20);
            this.lblInform.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Text = "De:";
            this.label2.Location = new System.Drawing.Point(16, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.TabIndex = 1;
            // 
            // edtData1
            // 
            this.edtData1.Mask = "00/00/0000";
            this.edtData1.ValidatingType = typeof(System.DateTime);
            this.edtData1.Location = new System.Drawing.Point(89, 40);
            this.edtData1.Name = "edtData1";
            this.edtData1.Size = new System.Drawing.Size(86, 23);
            this.edtData1.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Text = "até:";
            this.label3.Location = new System.Drawing.Point(182, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 20);
            this.label3.TabIndex = 3;
            // 
            // edtData2
            // 
            this.edtData2.Mask = "00/00/0000";
            this.edtData2.ValidatingType = typeof(System.DateTime);
            this.edtData2.Location = new System.Drawing.Point(246, 40);
            this.edtData2.Name = "edtData2";
            this.edtData2.Size = new System.Drawing.Size(86, 23);
            this.edtData2.TabIndex = 4;
            // 
            // frmPeriodo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmPeriodo";
            this.Text = "Período";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPeriodo_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
