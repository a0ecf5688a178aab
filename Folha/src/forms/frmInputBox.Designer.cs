namespace Folha.forms
{
    partial class frmInputBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMensag = new System.Windows.Forms.Label();
            this.edtText = new System.Windows.Forms.TextBox();
            this.edtData = new System.Windows.Forms.MaskedTextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(293, 5);
            this.btnOk.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            // 
            // btnFechar
            // 
            this.btnFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFechar.Location = new System.Drawing.Point(394, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(5, 140);
            this.panel2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel2.Size = new System.Drawing.Size(499, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtData);
            this.panel1.Controls.Add(this.edtText);
            this.panel1.Controls.Add(this.lblMensag);
            this.panel1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel1.Size = new System.Drawing.Size(499, 128);
            // 
            // lblMensag
            // 
            this.lblMensag.Location = new System.Drawing.Point(20, 8);
            this.lblMensag.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMensag.Name = "lblMensag";
            this.lblMensag.Size = new System.Drawing.Size(461, 65);
            this.lblMensag.TabIndex = 0;
            this.lblMensag.Text = "Informe:";
            this.lblMensag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtText
            // 
            this.edtText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtText.Location = new System.Drawing.Point(20, 86);
            this.edtText.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtText.Name = "edtText";
            this.edtText.Size = new System.Drawing.Size(459, 27);
            this.edtText.TabIndex = 1;
            // 
            // edtData
            // 
            this.edtData.Location = new System.Drawing.Point(20, 86);
            this.edtData.Margin = new System.Windows.Forms.Padding(4);
            this.edtData.Mask = "99/99/9999";
            this.edtData.Name = "edtData";
            this.edtData.Size = new System.Drawing.Size(100, 27);
            this.edtData.TabIndex = 4;
            this.edtData.Visible = false;
            // 
            // frmInputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 183);
            this.Margin = new System.Windows.Forms.Padding(7, 7, 7, 7);
            this.Name = "frmInputBox";
            this.Text = "Exemplo Sistemas";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Label lblMensag;
        public System.Windows.Forms.TextBox edtText;
        public System.Windows.Forms.MaskedTextBox edtData;
    }
}
