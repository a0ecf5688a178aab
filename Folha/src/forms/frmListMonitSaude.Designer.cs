namespace Folha.forms
{
    partial class frmListMonitSaude
    {
        public System.Windows.Forms.Button btnExames;

        private void InitializeComponent()
        {
            this.btnExames = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExames
            // 
            this.btnExames.Location = new System.Drawing.Point(286, 3);
            this.btnExames.Name = "btnExames";
            this.btnExames.Size = new System.Drawing.Size(120, 25);
            this.btnExames.Text = "E&xames do ASO";
            this.btnExames.UseVisualStyleBackColor = true;
            this.btnExames.Click += new System.EventHandler(this.btnExames_Click);
            this.panel2.Controls.Add(this.btnExames);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
