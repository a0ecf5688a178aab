namespace Folha.forms
{
    partial class frmMsgCtChq
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox edtMsgCtChq;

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
            this.edtMsgCtChq = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(528, 270);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 234);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtMsgCtChq);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(520, 224);
            // 
            // label1
            // 
            this.label1.Text = "Mensagem do contra-cheque:";
            this.label1.Location = new System.Drawing.Point(8, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 20);
            this.label1.TabIndex = 0;
            // 
            // edtMsgCtChq
            // 
            this.edtMsgCtChq.Multiline = true;
            this.edtMsgCtChq.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edtMsgCtChq.MaxLength = 1000;
            this.edtMsgCtChq.Location = new System.Drawing.Point(8, 28);
            this.edtMsgCtChq.Name = "edtMsgCtChq";
            this.edtMsgCtChq.Size = new System.Drawing.Size(500, 180);
            this.edtMsgCtChq.TabIndex = 1;
            // 
            // frmMsgCtChq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmMsgCtChq";
            this.Text = "Mensagem do Contra-Cheque";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
