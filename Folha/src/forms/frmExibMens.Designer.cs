namespace Folha.forms
{
    partial class frmExibMens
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
            this.edtMensagem = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFechar.Location = new System.Drawing.Point(476, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtMensagem);
            this.panel1.Size = new System.Drawing.Size(560, 308);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 316);
            this.panel2.Size = new System.Drawing.Size(560, 34);
            // 
            // edtMensagem
            // 
            this.edtMensagem.Location = new System.Drawing.Point(4, 4);
            this.edtMensagem.Size = new System.Drawing.Size(552, 300);
            this.edtMensagem.TabIndex = 1;
            this.edtMensagem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edtMensagem.Multiline = true;
            this.edtMensagem.ReadOnly = true;
            this.edtMensagem.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edtMensagem.BackColor = System.Drawing.SystemColors.Window;
            this.edtMensagem.Name = "edtMensagem";
            // 
            // frmExibMens
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 354);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "frmExibMens";
            this.Text = "Mensagem";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox edtMensagem;
    }
}
