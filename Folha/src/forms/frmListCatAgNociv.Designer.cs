namespace Folha.forms
{
    partial class frmListCatAgNociv
    {
        public System.Windows.Forms.Button btnAltCat;

        private void InitializeComponent()
        {
            this.btnAltCat = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAltCat
            // 
            this.btnAltCat.Location = new System.Drawing.Point(286, 3);
            this.btnAltCat.Name = "btnAltCat";
            this.btnAltCat.Size = new System.Drawing.Size(130, 25);
            this.btnAltCat.Text = "&Alterar registros";
            this.btnAltCat.UseVisualStyleBackColor = true;
            this.btnAltCat.Click += new System.EventHandler(this.btnAltCat_Click);
            this.panel2.Controls.Add(this.btnAltCat);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
