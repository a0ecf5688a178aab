namespace Folha.forms
{
    partial class frmListEstrut
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ListEstrut = new System.Windows.Forms.TreeView();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(609, 4);
            this.btnOk.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFechar.Location = new System.Drawing.Point(687, 4);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 536);
            this.panel2.Size = new System.Drawing.Size(767, 32);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ListEstrut);
            this.panel1.Size = new System.Drawing.Size(767, 526);
            // 
            // ListEstrut
            // 
            this.ListEstrut.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListEstrut.Location = new System.Drawing.Point(6, 6);
            this.ListEstrut.Name = "ListEstrut";
            this.ListEstrut.Size = new System.Drawing.Size(753, 512);
            this.ListEstrut.TabIndex = 1;
            // 
            // frmListEstrut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(775, 572);
            this.MaximizeBox = true;
            this.Name = "frmListEstrut";
            this.Text = "Estrutura para fechamento";
            this.Shown += new System.EventHandler(this.frmListEstrut_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView ListEstrut;
    }
}
