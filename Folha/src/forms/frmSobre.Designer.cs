namespace Folha.forms
{
    partial class frmSobre
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblVersao;
        private System.Windows.Forms.Label lblInsti;
        private System.Windows.Forms.Label lblSuporte;
        private System.Windows.Forms.Label lblEmail;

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
            this.lblVersao = new System.Windows.Forms.Label();
            this.lblInsti = new System.Windows.Forms.Label();
            this.lblSuporte = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(460, 190);
            // 
            // btnOk
            // 
            this.btnOk.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 154);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblEmail);
            this.panel1.Controls.Add(this.lblSuporte);
            this.panel1.Controls.Add(this.lblInsti);
            this.panel1.Controls.Add(this.lblVersao);
            this.panel1.Size = new System.Drawing.Size(452, 144);
            // 
            // lblVersao
            // 
            this.lblVersao.Text = "";
            this.lblVersao.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersao.Location = new System.Drawing.Point(12, 14);
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new System.Drawing.Size(430, 20);
            this.lblVersao.TabIndex = 0;
            // 
            // lblInsti
            // 
            this.lblInsti.Text = "";
            this.lblInsti.Location = new System.Drawing.Point(12, 46);
            this.lblInsti.Name = "lblInsti";
            this.lblInsti.Size = new System.Drawing.Size(430, 20);
            this.lblInsti.TabIndex = 1;
            // 
            // lblSuporte
            // 
            this.lblSuporte.Text = "";
            this.lblSuporte.Location = new System.Drawing.Point(12, 78);
            this.lblSuporte.Name = "lblSuporte";
            this.lblSuporte.Size = new System.Drawing.Size(430, 20);
            this.lblSuporte.TabIndex = 2;
            // 
            // lblEmail
            // 
            this.lblEmail.Text = "";
            this.lblEmail.Location = new System.Drawing.Point(12, 104);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(430, 20);
            this.lblEmail.TabIndex = 3;
            // 
            // frmSobre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmSobre";
            this.Text = "Sobre o sistema";
            this.Shown += new System.EventHandler(this.frmSobre_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
