namespace Folha.forms
{
    partial class frmGerInstPerson
    {
        private global::System.ComponentModel.IContainer components = null;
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
            this.lista = new System.Windows.Forms.DataGridView();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lista)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(301, 4);
            this.btnOk.Size = new System.Drawing.Size(122, 23);
            this.btnOk.Text = "&Gerar consulta";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(426, 4);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 309);
            this.panel2.Size = new System.Drawing.Size(507, 32);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lista);
            this.panel1.Size = new System.Drawing.Size(507, 299);
            // 
            // lista
            // 
            this.lista.AllowUserToAddRows = false;
            this.lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lista.Location = new System.Drawing.Point(3, 3);
            this.lista.MultiSelect = false;
            this.lista.Name = "lista";
            this.lista.ReadOnly = true;
            this.lista.RowHeadersWidth = 25;
            this.lista.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lista.Size = new System.Drawing.Size(499, 291);
            this.lista.TabIndex = 115;
            // 
            // frmGerInstPerson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 345);
            this.Name = "frmGerInstPerson";
            this.Text = "Geração de consultas personalizadas via Web";
            this.Shown += new System.EventHandler(this.frmGerInstPerson_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGerInstPerson_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lista)).EndInit();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.DataGridView lista;
    }
}
