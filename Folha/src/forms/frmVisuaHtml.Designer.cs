namespace Folha.forms
{
    partial class frmVisuaHtml
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser navHtml;
        private System.Windows.Forms.Button btnSalvar;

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
            this.navHtml = new System.Windows.Forms.WebBrowser();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(760, 540);
            // 
            // btnOk
            // 
            this.btnOk.Text = "&Imprimir";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSalvar);
            this.panel2.Location = new System.Drawing.Point(4, 504);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.navHtml);
            this.panel1.Size = new System.Drawing.Size(752, 494);
            // 
            // navHtml
            // 
            this.navHtml.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.navHtml.Location = new System.Drawing.Point(2, 2);
            this.navHtml.Name = "navHtml";
            this.navHtml.Size = new System.Drawing.Size(744, 486);
            this.navHtml.TabIndex = 0;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Text = "&Salvar cópia";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Location = new System.Drawing.Point(4, 3);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(120, 25);
            this.btnSalvar.TabIndex = 1;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // frmVisuaHtml
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.Name = "frmVisuaHtml";
            this.Text = "Visualização";
            this.Shown += new System.EventHandler(this.frmVisuaHtml_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
